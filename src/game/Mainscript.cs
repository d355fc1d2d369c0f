namespace game {
	/// <summary>
	/// スクリプトイベントの番号 (建設時の案内など)
	/// </summary>
	public class Mainscript {
		/// <summary>宣伝効果のある設備の案内</summary>
		public const int SBEV_ALRET_PROMOTION = main.AppData.EVENT_INIT_BUILD_INTEREST_SHELF;
		/// <summary>設備の選択・移動の案内</summary>
		public const int SBEV_ALRET_ROAD = main.AppData.EVENT_INIT_BUILD_MOVE;
		/// <summary>キッチンの案内</summary>
		public const int SBEV_ALRET_CAFE = main.AppData.EVENT_INIT_BUILD_KITCHEN;
		/// <summary>レジの案内</summary>
		public const int SBEV_ALRET_CLERK = main.AppData.EVENT_INIT_BUILD_REGI;
		/// <summary>倉庫の案内</summary>
		public const int SBEV_ALRET_BOX = main.AppData.EVENT_INIT_BUILD_WAREHOUSE;
		/// <summary>陳列棚の案内</summary>
		public const int SBEV_ALRET_SHELF = main.AppData.EVENT_SETDISPLAYSHELF_GOODS;
		/// <summary>お金が足りない</summary>
		public const int SBEV_ZERO_MONEY = main.AppData.EVENT_NONE_MONEY;
	}
}
