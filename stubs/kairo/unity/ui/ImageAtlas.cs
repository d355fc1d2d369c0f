// Stand-in for the kairo framework's image atlas (what ImageAtlasManager.GetAtlas returns): one blank atlas image
// with nothing packed into it (no art is loaded).
namespace kairo.unity.ui {
	public class ImageAtlas {

		private Image image_;

		public ImageAtlas(Image image) {
			image_ = image;
		}

		public Image GetImage() {
			return image_;
		}

		// 使える画素数, 使った画素数, その他, 登録された絵の数, 入った絵の数
		public void GetAtlasInfo(out int maxPixel, out int usedPixel, out int otherInfo, out int imageCount, out int usedImageCount) {
			maxPixel = image_.GetWidth() * image_.GetHeight();
			usedPixel = 0;
			otherInfo = 0;
			imageCount = 0;
			usedImageCount = 0;
		}
	}
}
