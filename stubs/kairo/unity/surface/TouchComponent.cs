// Stand-in for the kairo framework's TouchComponent: one touch area of the frame drawn (screen coordinates).
namespace kairo.unity.surface {
	public class TouchComponent {

		public int id;
		public int value;
		public int x;
		public int y;
		public int w;
		public int h;
		public TouchOption option;

		public TouchComponent(int id, int x, int y, int w, int h, int value, TouchOption option) {
			this.id = id;
			this.x = x;
			this.y = y;
			this.w = w;
			this.h = h;
			this.value = value;
			this.option = option;
		}

		// (px, py) がこの領域 (ﾏｰｼﾞﾝ込み) に入っているか
		internal bool Contains(int px, int py) {
			int left = x;
			int right = x + w;
			int top = y;
			int bottom = y + h;
			if (option != null) {
				left -= option.marginLeft_;
				right += option.marginRight_;
				top -= option.marginTop_;
				bottom += option.marginBottom_;
			}
			return px >= left && px < right && py >= top && py < bottom;
		}
	}
}
