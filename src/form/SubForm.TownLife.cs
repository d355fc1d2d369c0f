using data;
using game;
using main;

namespace form
{
	/// <summary>
	/// SubForm: 町の暮らしのウィンドウ (市長選挙・市長就任・市長室と政策・ラッキーイベントの賞品)
	/// </summary>
	public partial class SubForm
	{
		// 市長室 (72) と政策の一覧 (73): メニューの項目 7 と 6 から開く
		private const int FORM_MAYOR_ROOM = 72;
		private const int FORM_POLICY_LIST = 73;

		// 選挙・就任で決まる任期 (月。新規ゲームの市長と同じ)
		private const int MAYOR_TERM = 36;
		// 市長選挙 (71) で立候補しない
		private const int ELECTION_NONE = -1;

		// ラッキーイベント (138) の賞品を渡した
		private bool roulettePrizeGiven_;

		//--------------------------------------------------
		// 市長選挙 (71): 店員を立候補させるか選ぶ。得票は 支持率の残り + 候補の Lv 対 支持率 + 市長の Lv

		private void AddElectionItems()
		{
			canBack_ = false;
			AddText(LT("支持率 <0>%", udat_.mayorP_[16]));
			AddItem("立候補しない", ELECTION_NONE);
			for (int i = 0; i < udat_.clerkDataList_.Size(); i++)
			{
				GuestData clerk = (GuestData)udat_.clerkDataList_.ElementAt(i);
				if (udat_.mayorP_[UserData.MAYORP_WORK] == 1 && udat_.mayorP_[UserData.MAYORP_TARGET_CLERK_INDEX] == clerk.uid_)
				{
					continue;
				}
				AddItem(LT("<0> Lv<1>", GuestData.GetName12(clerk) + "\t" + clerk.lv_), clerk);
			}
		}

		private void DecideElection(object value)
		{
			string text;
			if (value is GuestData)
			{
				GuestData clerk = (GuestData)value;
				long cost = udat_.GetMayorCandidacyCost();
				if (!apdat_.ChPayMoney(cost))
				{
					notice_ = "お金が足りません";
					int cursor = cursor_;
					BuildWindow();
					cursor_ = cursor;
					return;
				}
				apdat_.SubMoney(cost, 5);
				int approval = udat_.mayorP_[16];
				int votes = 100 - approval + clerk.lv_;
				int mayorVotes = approval + udat_.GetMayorLv();
				string args = GuestData.GetName12(clerk) + "\t" + votes + "\t" + mayorVotes;
				if (votes > mayorVotes)
				{
					// 当選: 来月の任期の更新で就任する (それまで今の市長のまま)
					int[] p = udat_.mayorP_;
					udat_.Set_mayorPData(2, 1, clerk.uid_, p[5], p[6], p[7], p[8], -1, false);
					ChangeForm(MakeDialog(LT("<0>が当選しました!\n得票 <1> 対 <2>\n来月、市長に就任します", args)));
					return;
				}
				text = LT("<0>は落選しました…\n得票 <1> 対 <2>", args);
			}
			else
			{
				text = null;
			}
			ReelectMayor();
			ChangeForm(MakeDialog(text != null ? text : LT("<0>が再選されました", udat_.GetMayorName())));
		}

		/// <summary>
		/// 今の市長がもう一期務める
		/// </summary>
		private void ReelectMayor()
		{
			int[] p = udat_.mayorP_;
			udat_.Set_mayorPData(1, MAYOR_TERM, p[UserData.MAYORP_TARGET_CLERK_INDEX], p[5], p[6], p[7], p[8], p[9], p[UserData.MAYORP_WORK] == 1);
		}

		//--------------------------------------------------
		// 市長就任 (75): 当選した店員が市長になる

		private void TakeMayorOffice()
		{
			if (udat_.mayorP_[0] != 2)
			{
				return;
			}
			GuestData clerk = udat_.GetClerkData(udat_.mayorP_[4]);
			if (clerk == null)
			{
				ReelectMayor();
				return;
			}
			udat_.Set_mayorPData(1, MAYOR_TERM, clerk.uid_, clerk.gender_, 0, clerk.faceImg_, clerk.bodyImg_, 0, true);
			udat_.shopManageP_[UserData.SHOPMANAGEP_ELECTED_NUM]++;
		}

		//--------------------------------------------------
		// 市長室 (72): 市長と街のようす、選べる政策 (予算で払う)

		private void AddMayorRoom()
		{
			title_ = MINIMENU_NAME[ENTRY_MAYORROOM];
			AddText(LT("市長：<0> Lv<1>", udat_.GetMayorName() + "\t" + udat_.GetMayorLv()));
			AddText(LT("任期 あと<0>か月", udat_.mayorP_[1]));
			AddText(LT("支持率 <0>%", udat_.mayorP_[16]));
			AddText(LT("予算 <0> (毎月 +<1>)", AppData.CommaSeparate(udat_.mayorP_[15]) + "\t" + AppData.CommaSeparate(udat_.GetMayorBonus())));
			AddText(LT("発展度 <0>  集客力 <1>", UserData.TOWNEVA_NAME[udat_.GetCityStarNum()] + "\t" + AppData.CommaSeparate(udat_.GetCityTourismParam())));
			for (int i = 0; i < apdat_.policyData_.Length; i++)
			{
				PolicyData policy = apdat_.policyData_[i];
				if (!policy.ChMayorRoomPolicyListUp())
				{
					continue;
				}
				policy.seeNew_ = true;
				policy.new_ = false;
				AddItem(LT("<0>  予算<1>", policy.name_ + "\t" + AppData.CommaSeparate(policy.cost_)), policy);
			}
			if (items_.Size() == 0)
			{
				AddText("選べる政策はまだありません");
			}
		}

		private void DecideMayorRoom(PolicyData policy)
		{
			if (policy.type_ == 3)
			{
				// 町のイベント: 開催の成功率を見てから決める
				SubForm form = new SubForm(120);
				form.policyData_ = policy;
				Push(form);
				return;
			}
			StartPolicy(policy);
			int cursor = cursor_;
			BuildWindow();
			cursor_ = items_.Size() == 0 ? 0 : AppData.Clamp(cursor, 0, items_.Size() - 1);
		}

		/// <summary>
		/// 政策を予算で払って準備に入る (準備の時間が過ぎると実施: GameForm の毎時間の処理)
		/// </summary>
		private bool StartPolicy(PolicyData policy)
		{
			if (!udat_.ChPayMayorBudget(policy.cost_))
			{
				notice_ = "予算が足りません";
				return false;
			}
			udat_.SubMayorBudget(policy.cost_);
			policy.ChangeState(PolicyData.ST_2_PREPARE);
			apdat_.AddPopupMessage(12, LT("<0>の準備を始めました", policy.name_));
			return true;
		}

		//--------------------------------------------------
		// 町のイベント開催 (120): はいで予算を払って準備に入る

		private void AddEventHoldItems()
		{
			AddText(LT("予算 <0>", AppData.CommaSeparate(policyData_.cost_)));
			if (policyData_.state_ == PolicyData.ST_1_READY)
			{
				AddText("開催しますか?");
				AddYesNo();
			}
		}

		private void DecideEventHold(int value)
		{
			if (value == 0 && !StartPolicy(policyData_))
			{
				int cursor = cursor_;
				BuildWindow();
				cursor_ = cursor;
				return;
			}
			result_ = value;
			Pop();
		}

		//--------------------------------------------------
		// 政策の一覧 (73)

		private void AddPolicyList()
		{
			title_ = MINIMENU_NAME[ENTRY_POLICY];
			for (int i = 0; i < apdat_.policyData_.Length; i++)
			{
				PolicyData policy = apdat_.policyData_[i];
				string state;
				switch (policy.state_)
				{
					case PolicyData.ST_1_READY:
						state = policy.appearHp_ > 0 ? "検討中" : "選べます";
						break;
					case PolicyData.ST_2_PREPARE:
						state = "準備中";
						break;
					case PolicyData.ST_3_ACTING:
						state = LT("実施中 ランク<0>", policy.GetPolicyRank() + 1);
						break;
					case PolicyData.ST_5_HIDE:
						state = "お休み";
						break;
					default:
						continue;
				}
				AddText(policy.name_ + "：" + state);
			}
			if (texts_.Size() == 0)
			{
				AddText("政策はまだありません");
			}
		}

		//--------------------------------------------------
		// ラッキーイベント (138): 当たった賞品を渡す (一度だけ)

		private void GiveRoulettePrize()
		{
			if (roulettePrizeGiven_)
			{
				return;
			}
			roulettePrizeGiven_ = true;
			apdat_.ExecuteScript(rouletteData_.execsScript_, true, null, null, 0);
		}
	}
}
