using java.lang;

namespace ext.util
{
	/// <summary>
	/// 画像のメモリの後始末
	/// </summary>
	public class Lib
	{
		// 使われなくなった画像を放すまでのフレーム数
		private const int IMG_LIFE = 600;

		private static int imgLife_ = IMG_LIFE;

		/// <summary>
		/// 使われていない画像をすべて放す (どこからも持たれていない画像のメモリを回収する)
		/// </summary>
		public static void AllUnuseImage()
		{
			JSystem.Gc();
			imgLife_ = IMG_LIFE;
		}

		/// <summary>
		/// 1フレーム分、画像の寿命を減らす。寿命が尽きたら使われていない画像を放す
		/// </summary>
		public static void LifeImgSubLife()
		{
			imgLife_--;
			if (imgLife_ <= 0)
			{
				AllUnuseImage();
			}
		}
	}
}
