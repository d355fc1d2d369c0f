namespace game {
	/// <summary>
	/// 経路探索用のミニノード (マップチップ1つを2x2に分けた半マス)
	/// </summary>
	public class MiniNode {
		/// <summary>半マス単位の座標 {x, y}</summary>
		public int[] address2_;
		/// <summary>ダイクストラ用: スタートからのコスト</summary>
		public int cost;
		/// <summary>ダイクストラ用: 確定済み</summary>
		public bool done;
		/// <summary>ダイクストラ用: 直前のノード</summary>
		public MiniNode from;
		/// <summary>各方向からこのノードに入るコスト (探索時に base + add で作る)</summary>
		public int[] haveCost;
		/// <summary>お客様用の基本コスト</summary>
		public int[] haveCost_base;
		/// <summary>店員用の基本コスト</summary>
		public int[] haveCost_base_clerk;
		/// <summary>一時的な追加コスト</summary>
		public int haveCost_add;
		/// <summary>各方向へ移動できない (壁など)</summary>
		public bool[] isNotRoute_;
		/// <summary>敷かれた道のマップチップデータID (-1 なし)</summary>
		public int roadDataId_;
		/// <summary>棚の向きの情報 (デバッグ表示用)</summary>
		public int shelfDirectInfo_;

		public MiniNode(int x, int y) {
			address2_ = new int[] { x, y };
			cost = int.MaxValue;
			done = false;
			from = null;
			haveCost = new int[4];
			haveCost_base = new int[4];
			haveCost_base_clerk = new int[4];
			haveCost_add = 0;
			isNotRoute_ = new bool[4];
			roadDataId_ = -1;
			shelfDirectInfo_ = -1;
		}
	}
}
