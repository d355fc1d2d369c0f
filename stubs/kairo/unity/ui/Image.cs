// Stand-in for the kairo framework's Image: a blank placeholder of the size asked; nothing is painted.
using kairo.unity.graphics;

namespace kairo.unity.ui {
	public class Image {

		public const int FORMAT_PNG = 0;
		public const int FILTER_DEFAULT = 0;

		public enum Format {
			Preset,
			RGBA_8888,
		}

		public enum Filter {
			Nearest,
			NEAREST,
		}

		private int width_;
		private int height_;

		// ｵﾌｽｸﾘｰﾝの絵なら、その持ち主 (描かれるときに描画ﾒｿｯﾄﾞを回す)
		internal Offscreen offscreen_;

		public Image(int width, int height) {
			width_ = width;
			height_ = height;
		}

		public int GetWidth() {
			return width_;
		}

		public int GetHeight() {
			return height_;
		}

		internal void SetSize(int width, int height) {
			width_ = width;
			height_ = height;
		}
	}
}
