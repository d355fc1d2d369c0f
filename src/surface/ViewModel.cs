namespace surface
{
	/// <summary>
	/// 画面に出すタッチ演出の種類
	/// </summary>
	public class ViewModel
	{
		/// <summary>設置した場所の矩形 (arg_ = { x, y, mapchipId })</summary>
		public const int EFFECT_TYPE_BUILD_RECT = 4;
	}
}
