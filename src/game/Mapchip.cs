using main;
using data;

namespace game
{
	/// <summary>
	/// 店内マップの1マス。床のマップチップデータと、マスの4辺の壁の情報を持つ。
	/// 壁は辺ごとに2つ (ミニノード1つ分ずつ) で、添字 l の辺は l/2 (0:+y 1:+x 2:-y 3:-x)。
	/// </summary>
	public class Mapchip
	{
		// 人間の flag_ の会話中ビット
		public const int FLAG_ACTION_TALK = 1 << 24;

		// マップチップデータの spShelfInfo_
		public const int SP_SHELF_INFO_CLERKROOM = 5;
		public const int SP_SHELF_INFO_CAFE = 12;
		public const int SP_SHELF_INFO_BOX = 23;

		// 壁の数 (4辺 × 2)
		public const int WALL_NUM = 8;
		// 壁なし
		public const int WALL_NONE = 255;

		public int[] address_;
		public int mapchipDataId_;
		// 辺ごとの壁のマップチップデータ id (WALL_NONE = なし)
		public int[] wallData_;
		// 壁の絵のコマ (0,1 = 店内側の面 / 2,3 = 店外側の面)
		public int[] wallFrame_;
		// 1 = 店外側の面として Set_wallInfo が置いた壁
		public int[] wallFlag_;
		// 建築可能表示などのビット
		public int flag_;

		// 経路探索用
		public int cost;
		public bool done;
		public Mapchip from;

		public Mapchip(int x, int y, int mapchipDataId)
		{
			address_ = new int[] { x, y };
			mapchipDataId_ = mapchipDataId;
			wallData_ = new int[WALL_NUM];
			wallFrame_ = new int[WALL_NUM];
			wallFlag_ = new int[WALL_NUM];
			ClearWall();
			flag_ = 0;
			cost = int.MaxValue;
			done = false;
			from = null;
		}

		public void ClearWall()
		{
			for (int l = 0; l < WALL_NUM; l++)
			{
				wallData_[l] = WALL_NONE;
				wallFrame_[l] = 0;
				wallFlag_[l] = 0;
			}
		}

		public MapchipData GetMapchipData()
		{
			return AppData.GetInstance().mapchipData_[mapchipDataId_];
		}
	}
}
