namespace data
{
	using StreamUtil = kairo.unity.util.StreamUtil;
	using OutputStream = java.io.OutputStream;
	using InputStream = java.io.InputStream;
	using MapchipTown = game.MapchipTown;
	using AppData = main.AppData;

	/// <summary>
	/// 店形式データ </summary>
	public class StoreFormData
	{
		//===============================================
		// [定数]
		//===============================================
		public const int FLAG_LVUP = 1;
		public const int REGI_TYPE_2_RIVAL = 2;

		// 店の規模の名前(GetMapFileIndex で引く)
		public static readonly string[] MAPSCALE_NAME = { "小", "中", "大" };

		//===============================================
		// [xls]
		//===============================================
		public int id_;
		public string name_;
		public int flag_;
		public int regiType_;
		public int customerRate_ = 100;
		public int openingCost_;
		// 規模ごとの街の建物(TownTenantData の番号)
		public int[] mapTownTenant_ = new int[0];

		//===============================================
		// [ゲームごと]
		//===============================================
		public int state_;

		public StoreFormData()
		{
		}

		public void NewGame()
		{
			state_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteShort(os, (short)state_);
		}

		public void Deserialize(InputStream stream)
		{
			state_ = StreamUtil.ReadShort(stream);
		}

		/// <summary>
		/// 状態変更。2 = 経営できる </summary>
		public void ChangeState(int state)
		{
			state_ = state;
		}

		/// <summary>
		/// 土地に建てる店のマップファイル(規模)の番号 </summary>
		public static int GetMapFileIndex(MapchipTown mapchipTown)
		{
			// 地価 (街ポイント 1) が上限に近い区画ほど大きな店になる
			int max = mapchipTown.GetTownPoint()[1];
			int now = mapchipTown.GetTownPoint2()[1];
			return AppData.Clamp(AppData.RateConvert(now, 0, max + 1, 0, MAPSCALE_NAME.Length), 0, MAPSCALE_NAME.Length - 1);
		}
	}
}
