namespace data
{
	using AppData = main.AppData;
	using UserData = game.UserData;
	using BitUtil = kairo.unity.util.BitUtil;
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;

	/// <summary>
	/// 称号(実績)データ </summary>
	public class TrophyData
	{
		//===============================================
		// [static]
		//===============================================
		// 状態
		public const int STATE_HIDE = 0;
		public const int STATE_APPEAR = 1;
		public const int STATE_COMP_WAIT = 2;
		public const int STATE_COMPLETE = 3;
		// 達成後、次の段階が出るまでの月数
		public const int ACHIVE_MONTH_WAIT = 1;

		// 評判アップの量(flag 2 の称号データの clearPt_ で上書きされる)
		public static int[] REPUTATION_ADD_DATA = { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 };
		public const int REPUTATION_ADD_8_TEAMWORK_ACHIEVE = 8;
		// 段階ごとのトロフィーのアイコン
		public static int[] TROPHYICON = { 0, 1, 2 };
		// 条件の値を加算ではなく上書きする条件
		public static int[] TERMMODE_SET = { 5, 6, 8, 10, 11 };
		// 条件の値が目標以下で達成になる条件
		public const int TERMMODE_LOWER = 11;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		// 2: 評判アップの量の設定用 (4 << n): REPUTATION_ADD_DATA の設定先
		public int flag_;
		// 達成条件の種類(UserData.trophyTermValue_ の番号)
		public int termMode_;
		// 段階ごとの達成条件の値
		public long[] termModeValue_;
		// 段階ごとのポイント
		public int[] clearPt_;
		// 新規ゲーム時の状態
		public int xlsInitState_;

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;
		public bool new_;
		// 今の段階
		public int termIndex_;
		// 次の段階が出るまでの月数
		public int achiveMonthWait_;

		public TrophyData()
		{
		}

		public void NewGame()
		{
			state_ = xlsInitState_;
			new_ = false;
			termIndex_ = 0;
			achiveMonthWait_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteShort(os, (short)termIndex_);
			StreamUtil.WriteShort(os, (short)achiveMonthWait_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			termIndex_ = StreamUtil.ReadShort(stream);
			achiveMonthWait_ = StreamUtil.ReadShort(stream);
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		/// <summary>
		/// 段階の表示名 </summary>
		public string GetMessage(int termIndex)
		{
			if (termModeValue_ == null || termModeValue_.Length <= 1)
			{
				return name_;
			}
			return name_ + " " + (termIndex + 1);
		}

		/// <summary>
		/// 段階のトロフィー(TROPHYICON の番号) </summary>
		public int GetTrophyIndex(int termIndex)
		{
			return AppData.Clamp(termIndex, 0, TROPHYICON.Length - 1);
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// 新しく達成した称号があるか </summary>
		public static bool IsExistNew()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < apdat.trophyData_.Length; i++)
			{
				if (apdat.trophyData_[i].new_)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 達成条件の値を更新する </summary>
		public static void UpdateTermValue(int termMode, int value)
		{
			UserData udat = UserData.GetInstance();
			bool isSet = false;
			for (int i = 0; i < TERMMODE_SET.Length; i++)
			{
				if (TERMMODE_SET[i] == termMode)
				{
					isSet = true;
					break;
				}
			}
			if (isSet)
			{
				udat.trophyTermValue_[termMode] = value;
			}
			else
			{
				udat.trophyTermValue_[termMode] += value;
			}
		}

		/// <summary>
		/// 達成条件を調べ、達成した称号を記録する </summary>
		public static void ChTerm(int termMode)
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			long value = udat.trophyTermValue_[termMode];
			for (int i = 0; i < apdat.trophyData_.Length; i++)
			{
				TrophyData data = apdat.trophyData_[i];
				if (data.termMode_ != termMode || data.state_ != STATE_APPEAR || BitUtil.Check(data.flag_, 2))
				{
					continue;
				}
				if (data.termModeValue_ == null || data.termIndex_ >= data.termModeValue_.Length)
				{
					continue;
				}
				long target = data.termModeValue_[data.termIndex_];
				bool achieve = (termMode == TERMMODE_LOWER) ? value <= target : value >= target;
				if (!achieve)
				{
					continue;
				}
				udat.AddTrophy(i);
				udat.historyAchieveList_.AddElement(new int[] { 0, i, data.termIndex_, 0, 0, 0, 0 });
				data.new_ = true;
				if (data.termIndex_ + 1 < data.termModeValue_.Length)
				{
					data.ChangeState(STATE_COMP_WAIT);
					data.achiveMonthWait_ = ACHIVE_MONTH_WAIT;
				}
				else
				{
					data.ChangeState(STATE_COMPLETE);
				}
			}
		}
	}
}
