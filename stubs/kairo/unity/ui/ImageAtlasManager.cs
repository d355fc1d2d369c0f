// Stand-in for the kairo framework's ImageAtlasManager: keeps the atlases asked for, as blank images.
using System.Collections.Generic;

namespace kairo.unity.ui {
	public class ImageAtlasManager {

		private static ImageAtlasManager instance_;

		private bool enable_;
		private List<ImageAtlas> atlases_ = new List<ImageAtlas>();

		private ImageAtlasManager() {
		}

		public static ImageAtlasManager GetInstance() {
			if (instance_ == null) {
				instance_ = new ImageAtlasManager();
			}
			return instance_;
		}

		public void SetEnable(bool enable) {
			enable_ = enable;
		}

		public void CreateImageAtlas(int index, int width, int height, int format, int filter) {
			ImageAtlas atlas = new ImageAtlas(new Image(width, height));
			while (atlases_.Count <= index) {
				atlases_.Add(null);
			}
			atlases_[index] = atlas;
		}

		public int GetAtlasCount() {
			return atlases_.Count;
		}

		public ImageAtlas GetAtlas(int index) {
			return atlases_[index];
		}
	}
}
