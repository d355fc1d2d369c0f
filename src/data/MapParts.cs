namespace data
{
	/// <summary>
	/// マップ部品の定数 </summary>
	public class MapParts
	{
		// マップチップの歩ける地面(MapchipData.flag_)
		public const int MAPCHIP_NEW_WALK = 8;
		// 置いたときの効果音
		public const int AUDIO_PLACE = 26;
	}
}
