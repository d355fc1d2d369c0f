namespace data
{
	/// <summary>
	/// 店の定数 </summary>
	public class StoreData
	{
		// 店の年間評価の最大
		public const int POINTMAX = 1000;
	}
}
