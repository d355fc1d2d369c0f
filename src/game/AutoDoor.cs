namespace game {
	/// <summary>
	/// 自動ドア (Map.autoDoorList_ の要素 object[] の [0] int[]: [0] 壁の向き, [1] 種類, [2]..[5] 位置, [8] 状態)
	/// </summary>
	public class AutoDoor {
		/// <summary>種類: 開店・閉店で開け閉めするシャッター</summary>
		public const int DIRECT_SHUTTER = 0;
		/// <summary>状態: 開いている</summary>
		public const int AUTODOOR_STATUS_OPEN = 1;
	}
}
