namespace data
{
	/// <summary>
	/// スクリプトイベントデータ </summary>
	public class EventData
	{
		//===============================================
		// [static]
		//===============================================
		// スクリプトの会話文(スクリプト命令 4 の引数が指す文字列)
		public static string[] stringTable_;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		// 1: 一度発生したら以降は発生済み扱い
		public int type_;
		// 発生条件スクリプト
		public int[][] termsScript_;
		// 実行スクリプト
		public int[][] execsScript_;

		public EventData()
		{
		}
	}
}
