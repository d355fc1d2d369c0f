namespace data
{
	using AppData = main.AppData;
	using UserData = game.UserData;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 政策データ </summary>
	public class PolicyData
	{
		//===============================================
		// [static]
		//===============================================
		// 状態
		public const int ST_0_NONE = 0;
		public const int ST_1_READY = 1;
		public const int ST_2_PREPARE = 2;
		public const int ST_3_ACTING = 3;
		public const int ST_5_HIDE = 5;
		// GetPolicyValue の値の番号：毎月の支持率ボーナス
		public const int VALUE_0_APPROVAL = 0;

		// 効果を参照する政策(type_ ごと)
		public static PolicyData data_townTenantBuildSppedUp;	// 8
		public static PolicyData data_popularUp;				// 4
		public static PolicyData data_landPUp;				// 5
		public static PolicyData data_walletUp;				// 6
		public static PolicyData data_energyUp;				// 7
		public static PolicyData data_taxIncrease;			// 10
		public static PolicyData data_taxCut;					// 11

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 3: 町のイベント 4: 人気 5: 地価 6: お財布 7: 元気 8: 建築速度 10: 増税 11: 減税
		public int type_;
		// 8: 市長交代で実施を止める
		public int flag_;
		// 政策能力のタイプ(市長の mayorParam_ の番号)
		public int paramType_;
		// 効果の値 [値の番号][ランク]
		public int[][] policyValue_;
		// 準備時間(時間)
		public int pripareTime_;
		// 実施時間(時間、-1: ずっと)
		public int actingTime_;
		// 再実施までの時間(時間、-1: ずっと)
		public int hideTime_;
		// イベント会場のテナント(townTenantData_ の番号)
		public int townTenant_;
		// イベント開催の難易度
		public int eventHoldDifficult_;
		// 出現までの体力の初期値
		public int xlsInitappearHp_;
		// 実施の費用 (市長の予算から払う)
		public int cost_;

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public bool new_;
		public bool seeNew_;
		// 出現までの体力(毎月市長の力で減る、0で市長室に並ぶ)
		public int appearHp_;
		// 実施した回数
		public int actCnt_;
		// 今の状態の経過時間
		public int hourCnt_;

		public PolicyData()
		{
		}

		public void NewGame()
		{
			state_ = ST_0_NONE;
			new_ = false;
			seeNew_ = false;
			appearHp_ = xlsInitappearHp_;
			actCnt_ = 0;
			hourCnt_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteBoolean(os, seeNew_);
			StreamUtil.WriteInt(os, appearHp_);
			StreamUtil.WriteInt(os, actCnt_);
			StreamUtil.WriteInt(os, hourCnt_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			seeNew_ = StreamUtil.ReadBoolean(stream);
			appearHp_ = StreamUtil.ReadInt(stream);
			actCnt_ = StreamUtil.ReadInt(stream);
			hourCnt_ = StreamUtil.ReadInt(stream);
		}

		public void ChangeState(int state)
		{
			state_ = state;
			hourCnt_ = 0;
			if (state == ST_3_ACTING)
			{
				actCnt_++;
			}
		}

		/// <summary>
		/// 市長室の政策一覧に並ぶか </summary>
		public bool ChMayorRoomPolicyListUp()
		{
			return state_ == ST_1_READY && appearHp_ <= 0;
		}

		/// <summary>
		/// 今の市長の政策能力のランク </summary>
		public int GetPolicyRank()
		{
			return UserData.GetInstance().GetPolicyRank(paramType_);
		}

		/// <summary>
		/// ランクに応じた効果の値。定義の無い値は 0 </summary>
		public int GetPolicyValue(int rank, int index)
		{
			if (policyValue_ == null || index >= policyValue_.Length || policyValue_[index] == null || policyValue_[index].Length == 0)
			{
				return 0;
			}
			int[] values = policyValue_[index];
			return values[AppData.Clamp(rank, 0, values.Length - 1)];
		}

		/// <summary>
		/// 準備時間が終わった。実施に入る (町のイベントは成功率で開催が決まり、会場のテナントのまわりにお祭りを登録する) </summary>
		public void Proc_pripareTimeFinish()
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			if (type_ == 3)
			{
				game.MapchipTown place = null;
				if (AppData.Random(100) < udat.GetEventHoldSuccessRate(this))
				{
					// 会場: イベントのテナントが建つマス (建物の基準のマス) から1つ
					kairo.unity.util.FastVector placeList = new kairo.unity.util.FastVector();
					for (int y = 0; y < apdat.mapchipTown_.Length; y++)
					{
						for (int x = 0; x < apdat.mapchipTown_[y].Length; x++)
						{
							MapchipTownData mapchipTownData = apdat.mapchipTown_[y][x].GetMapchipTownData();
							TownTenantData tenant = mapchipTownData.GetTownTenantData();
							if (tenant != null && tenant.id_ == townTenant_ && mapchipTownData.dataIndex_ == 0)
							{
								placeList.AddElement(apdat.mapchipTown_[y][x]);
							}
						}
					}
					if (placeList.Size() > 0)
					{
						place = (game.MapchipTown)placeList.ElementAt(AppData.Random(placeList.Size()));
					}
				}
				if (place == null)
				{
					apdat.AddPopupMessage(12, form.MyFormBase.LT("<0>は開催できませんでした", name_));
					ChangeState(ST_5_HIDE);
					return;
				}
				udat.RegistEventPeopleList(this, place);
				apdat.AddPopupMessage(12, form.MyFormBase.LT("<0>が始まりました", name_));
			}
			ChangeState(ST_3_ACTING);
		}

		/// <summary>
		/// 実施時間が終わった。次に並ぶまで隠れる (町のイベントはお祭りの会場と人を片付ける) </summary>
		public void Proc_actingTimeFinish()
		{
			if (type_ == 3)
			{
				UserData udat = UserData.GetInstance();
				for (int i = udat.eventPolicyList_.Size() - 1; i >= 0; i--)
				{
					if (((int[])udat.eventPolicyList_.ElementAt(i))[0] == id_)
					{
						udat.eventPolicyList_.RemoveElementAt(i);
					}
				}
				for (int i = udat.eventPeopleList_.Size() - 1; i >= 0; i--)
				{
					if (((int[])udat.eventPeopleList_.ElementAt(i))[0] == id_)
					{
						udat.eventPeopleList_.RemoveElementAt(i);
					}
				}
				AppData.GetInstance().AddPopupMessage(12, form.MyFormBase.LT("<0>が終わりました", name_));
			}
			ChangeState(ST_5_HIDE);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 市長室に新着の政策があるか </summary>
		public static bool IsExistNewMarkAll()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.policyData_.Length; i++)
			{
				PolicyData data = apdat.policyData_[i];
				if (data.new_ && data.ChMayorRoomPolicyListUp())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 毎月：実施中の政策による市長支持率のボーナス </summary>
		public static void Update_approvalRatingBonus()
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			for (int i = 0; i < apdat.policyData_.Length; i++)
			{
				PolicyData data = apdat.policyData_[i];
				if (data.state_ != ST_3_ACTING)
				{
					continue;
				}
				int bonus = data.GetPolicyValue(data.GetPolicyRank(), VALUE_0_APPROVAL);
				if (bonus != 0)
				{
					udat.Add_mayorApprovalRating(bonus);
				}
			}
		}
	}
}
