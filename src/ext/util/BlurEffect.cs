using kairo.unity.graphics;
using kairo.unity.ui;

namespace ext.util
{
	/// <summary>
	/// オフスクリーンの絵をぼかした背景
	/// </summary>
	public class BlurEffect
	{
		// ぼかす元
		private Offscreen offscreen_;

		// ぼかした絵 (元の絵が変わったら作り直す)
		private Image image_;

		public BlurEffect(Offscreen offscreen)
		{
			offscreen_ = offscreen;
		}

		/// <summary>
		/// ぼかした絵を捨てて、次は元の絵から作り直す
		/// </summary>
		public void Reset()
		{
			image_ = null;
		}

		public void Dispose()
		{
			image_ = null;
			offscreen_ = null;
		}
	}
}
