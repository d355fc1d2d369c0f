// Stand-in for the kairo framework's sprite sheet (an element of ResourceManager.seb): frames with no art.
// A sprite is int[8] as the game reads it: [1] image index, [2] src x, [3] src y, [4] width, [5] height,
// [6] x offset, [7] y offset (UserData.Draw_effTrophy); a blank sheet's sprites are all 0.
namespace kairo.unity.ui {
	public class Seb {

		private int maxFrame_;
		private int frame_;

		public Seb(int maxFrame) {
			maxFrame_ = maxFrame;
		}

		public int GetMaxFrame() {
			return maxFrame_;
		}

		public int[] GetSprite(int frame) {
			return GetSprite(frame, 0);
		}

		public int[] GetSprite(int frame, int part) {
			return new int[8];
		}

		// ｱﾆﾒを1ｺﾏ進める
		public void Frame() {
			if (maxFrame_ > 0) {
				frame_ = (frame_ + 1) % maxFrame_;
			}
		}

		// 今のｺﾏを描く
		public void Draw(Graphics g, float x, float y, Image[] img, int flags) {
			DrawFrame(g, x, y, img, frame_, flags);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] img, int frame) {
			DrawFrame(g, x, y, img, frame, -1);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] img, int frame, int flags) {
			// 絵はない: 何も描かない
		}
	}
}
