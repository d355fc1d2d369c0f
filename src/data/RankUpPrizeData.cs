namespace data
{
	/// <summary>
	/// 街ランクアップ時の賞品データ </summary>
	public class RankUpPrizeData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		// 1: 新規ゲーム時の賞品
		public int flag_;
		// 0: ランク範囲で抽選 1: 指定ランク固定
		public int appearType_;
		// 出現ランク {下限, 上限}
		public int[] appearGoalRank_;

		public RankUpPrizeData()
		{
		}
	}
}
