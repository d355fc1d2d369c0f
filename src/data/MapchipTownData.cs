namespace data
{
	using AppData = main.AppData;
	using FastVector = kairo.unity.util.FastVector;
	using BitUtil = kairo.unity.util.BitUtil;

	/// <summary>
	/// 町マップのマップチップデータ </summary>
	public class MapchipTownData
	{
		//===============================================
		// [static]
		//===============================================
		// 描画タイプごとの、基準マスから見た占有マス {x, y}
		public static int[][][] DRAWTYPE_ADDRESS = {
			// 0: 1x1
			new int[][] { new int[] { 0, 0 } },
			// 1: 2x2
			new int[][] { new int[] { 0, 0 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { 1, 1 } },
		};
		// 描画タイプごとの、データ番号(dataIndex_)のマスの基準マスからの位置 {x, y}。最後が基準の反対の角
		public static int[][][] DRAWTYPE_ADDRESS_DATAINDEX = {
			new int[][] { new int[] { 0, 0 } },
			new int[][] { new int[] { 0, 0 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { 1, 1 } },
		};
		// 更地(flag 512)
		public static MapchipTownData mapchipTownData_plain;
		// 空き地(flag 1024)
		public static MapchipTownData mapchipTownData_vacant;
		// 初期配置の建物(initBuildingIndex_ != 0)
		public static FastVector initBuildingList;
		// 店舗(flag 128)
		public static FastVector storeList;

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		// 1: 道 2: 計画マス 4: 元に戻せる 32: 道沿いのみ 128: 店舗 256: 特別な計画マス 512: 更地 1024: 空き地
		public int flag_;
		// 描画タイプ(DRAWTYPE_ADDRESS の番号)
		public int drawType_;
		// 描画タイプの中でのマスの番号
		public int dataIndex_;
		// 初期配置の建物の番号(0: なし)
		public int initBuildingIndex_;
		// テナント(townTenantData_ の番号、-1: なし)
		public int townTenant_ = -1;

		public MapchipTownData()
		{
		}

		/// <summary>
		/// 読み込み後の設定 </summary>
		public void Setting()
		{
			if (BitUtil.Check(flag_, 512))
			{
				mapchipTownData_plain = this;
			}
			if (BitUtil.Check(flag_, 1024))
			{
				mapchipTownData_vacant = this;
			}
		}

		public TownTenantData GetTownTenantData()
		{
			if (townTenant_ < 0)
			{
				return null;
			}
			return AppData.GetInstance().townTenantData_[townTenant_];
		}

		//===============================================
		// [static method]
		//===============================================
		/// <summary>
		/// マップチップの描画。x, y はマスの左の角 (カメラ座標)。絵は町のマップチップのリソースの、データ番号 (id_) のセブ。
		/// frame は向き、layerNum/layerIndex は重ねる段 (MapchipData.Draw_mapchip と同じ) </summary>
		public static void Draw_mapchip(kairo.unity.ui.Graphics g, int x, int y, int frame, MapchipTownData data, int layerNum, int layerIndex)
		{
			kairo.unity.ui.ResourceManager res = AppData.GetInstance().resMapChipTown_;
			res.seb[data.id_].DrawFrame(g, x, y, res.img, frame + 4 * (layerNum - 1) - 4 * layerIndex, -1);
		}
	}
}
