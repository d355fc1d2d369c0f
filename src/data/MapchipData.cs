namespace data
{
	using AppData = main.AppData;
	using Shelf = game.Shelf;
	using FastVector = kairo.unity.util.FastVector;
	using Graphics = kairo.unity.ui.Graphics;

	/// <summary>
	/// 店内マップチップデータ </summary>
	public class MapchipData
	{
		//===============================================
		// [定数]
		//===============================================
		public const int FLAG_OUTSTORE = 16;		// 店外
		public const int FLAG_STAFFTABLE = 128;		// スタッフテーブルを置ける

		public const int TYPE_SMALL = 7;

		public const int MAPCHIP_PATTERN_0_FULL = 0;
		public const int MAPCHIP_PATTERN_1_SIDE_VERTICAL = 1;
		public const int MAPCHIP_PATTERN_2_HORIZONTAL = 2;

		public const int SP_SHELF_INFO_6_BICYCLE = 6;

		public const int DIRECT_0_DOWN_RIGHT = 0;
		public const int DIRECT_1_UP_RIGHT = 1;
		public const int DIRECT_2_UP_LEFT = 2;
		public const int DIRECT_3_DOWN_LEFT = 3;

		// セール表示の位置(向きごと)
		public static readonly int[][] SALE_POS = {
			new int[] { 14, -24 },
			new int[] { 26, -18 },
			new int[] { 4, -18 },
			new int[] { 16, -24 },
		};

		//===============================================
		// [static]
		//===============================================
		public static MapchipData mapchipData_door;
		public static MapchipData mapchipData_wallIn;
		public static MapchipData mapchipData_wallOut;
		public static MapchipData mapchipData_wallInBase;
		public static MapchipData mapchipData_wallOutBase;
		public static MapchipData mapchipData_outRoad;
		public static FastVector mapchipData_roofList;
		public static FastVector mapchipData_groundInStoreList;
		public static FastVector mapchipData_wallList;
		public static FastVector mapchipData_wallInList;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		public int type_;
		public int flag_;
		public int spShelfInfo_;
		public int setPlace_;
		public int walkCost_;
		public int seb_;
		public int[] landP_ = new int[8];

		// 設置物データ(UserData.Setting で設定)
		public ShelfData shelfData_;

		public MapchipData()
		{
		}

		/// <summary>
		/// 特殊マップチップの登録を外す (UserData.Setting が読み込んだ表から登録し直す) </summary>
		public static void Setting_mapchipDataOffGPos()
		{
			mapchipData_door = null;
			mapchipData_wallIn = null;
			mapchipData_wallOut = null;
			mapchipData_wallInBase = null;
			mapchipData_wallOutBase = null;
			mapchipData_outRoad = null;
		}

		/// <summary>
		/// マップチップを描く。frame は向き、layerNum/layerIndex は重ねる段 </summary>
		public static void Draw_mapchip(Graphics g, int x, int y, int frame, MapchipData mapchipData, int layerNum, int layerIndex, int alpha, Shelf shelf, int direct)
		{
			AppData apdat = AppData.GetInstance();
			if (shelf != null)
			{
				Shelf.Draw_spShelf(g, x, y, frame, shelf, direct);
				return;
			}
			apdat.resMapChip_.seb[mapchipData.seb_].DrawFrame(g, x, y, apdat.resMapChip_.img, frame + 4 * (layerNum - 1) - 4 * layerIndex, -1);
		}
	}
}
