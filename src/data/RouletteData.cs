namespace data
{
	/// <summary>
	/// ラッキーイベント(ルーレット)データ </summary>
	public class RouletteData
	{
		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		public string explain_;
		// 選ばれる重み
		public int selectRate_;
		// 候補に入る条件スクリプト
		public int[][] termsScript_;
		// 当たったときの賞品 (AppData.ExecuteScript のスクリプト)
		public int[][] execsScript_;

		public RouletteData()
		{
		}
	}
}
