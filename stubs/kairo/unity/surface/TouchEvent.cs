// Stand-in for the kairo framework's TouchEvent: one touch event given to the top form's OnTouchEvent.
// type: 0 押した, 8 動かした, 1 離した, 5 押した領域の中で離した (ｸﾘｯｸ), 12 ﾋﾟﾝﾁ
namespace kairo.unity.surface {
	public class TouchEvent {

		public TouchComponent component;
		public int type;
		public int x;
		public int y;
		public int dx;
		public int dy;
		public int pinch;

		public TouchEvent(TouchComponent component, int type, int x, int y, int dx, int dy) {
			this.component = component;
			this.type = type;
			this.x = x;
			this.y = y;
			this.dx = dx;
			this.dy = dy;
		}
	}
}
