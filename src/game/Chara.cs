namespace game {
	public class Chara {
		/// <summary>プレイヤーが操作するキャラ (お店の人物 Human.charaType_ の 0 客 / 1 店員 / 2 通行人 のどれでもない)</summary>
		public const int CHARA_TYPE_GAME_PLAYER = 3;
	}
}
