namespace game {
	/// <summary>
	/// 壁 (Mapchip の壁・自動ドアの向き)
	/// </summary>
	public class Wall {
		/// <summary>+右側の壁</summary>
		public const int ARRAY_WALL_INDEX_0 = 0;
		/// <summary>+左側の壁</summary>
		public const int ARRAY_WALL_INDEX_1 = 1;
	}
}
