// Stand-in for the kairo framework's TouchEffect: an effect shown where the screen was touched (kind, place, time left, extra args).
namespace kairo.unity.ui {
	public class TouchEffect {

		public int type_;
		public int x_;
		public int y_;
		public int time_;
		public int[] arg_;

		public TouchEffect(int type, int x, int y, int time) {
			type_ = type;
			x_ = x;
			y_ = y;
			time_ = time;
		}
	}
}
