// Stand-in for the kairo framework's Font: a fixed-pitch font, half the size wide for half-width characters
// (ASCII and half-width kana), the size wide for the others.
namespace kairo.unity.ui {
	public class Font {

		private int size_;

		public Font(int size) {
			size_ = size;
		}

		internal int GetSize() {
			return size_;
		}

		public int StringWidth(string str) {
			return (int)StringWidthF(str);
		}

		public float StringWidthF(string str) {
			if (str == null) return 0;
			float width = 0;
			for (int i = 0; i < str.Length; i++) {
				char c = str[i];
				if (c < 0x100 || (c >= 0xff61 && c <= 0xff9f)) {
					width += size_ / 2f;
				} else {
					width += size_;
				}
			}
			return width;
		}
	}
}
