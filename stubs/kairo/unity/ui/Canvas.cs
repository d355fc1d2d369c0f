// Stand-in for the kairo framework's Canvas: the screen and the keypad, with DoJa-style key masks (1 << code).
// The Player sets the keys held down before each frame (SetKeys); Canvas derives pulse and repeat from them.
namespace kairo.unity.ui {
	public class Canvas {

		// ｷｰﾏｽｸ (1 << ｺｰﾄﾞ)
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_ACTION1 = 1 << 10;
		public const int KEY_ACTION2 = 1 << 20;
		public const int KEY_ACTION3 = 1 << 11;

		// ｿﾌﾄﾗﾍﾞﾙ (AppData.softLabels_ の番号)
		public const int SOFTLABEL_CANCEL = 3;
		public const int SOFTLABEL_BUILD_CANCEL = 3;
		public const int SOFTLABEL_MENU = 8;
		public const int SOFTLABEL_CAMERA = 10;
		public const int SOFTLABEL_INSIGHT = 18;

		// 押し続けてからﾘﾋﾟｰﾄが始まるまでと、その間隔 (ﾌﾚｰﾑ)
		private const int REPEAT_DELAY = 6;
		private const int REPEAT_INTERVAL = 2;

		private static Canvas instance_;

		private int state_;
		private int pulse_;
		private int repeat_;
		private int decided_;
		private int clicked_;
		private int[] holdFrames_ = new int[32];

		private int background_;
		private IApplication display_;
		private bool linearFilter_ = true;

		private Canvas() {
		}

		public static Canvas GetInstance() {
			if (instance_ == null) {
				instance_ = new Canvas();
			}
			return instance_;
		}

		// 1ﾌﾚｰﾑ分のｷｰ入力 (押されているｷｰのﾏｽｸ) を取り込む
		public void SetKeys(int held) {
			int clicked = clicked_;
			clicked_ = 0;
			pulse_ = (held & ~state_) | clicked;
			repeat_ = pulse_;
			decided_ &= held;
			for (int code = 0; code < 32; code++) {
				int mask = 1 << code;
				if ((held & mask) == 0) {
					holdFrames_[code] = 0;
					continue;
				}
				holdFrames_[code]++;
				int n = holdFrames_[code] - 1 - REPEAT_DELAY;
				if (n >= 0 && n % REPEAT_INTERVAL == 0 && (decided_ & mask) == 0) {
					repeat_ |= mask;
				}
			}
			state_ = held;
		}

		// 今押されているｷｰを処理済みにする: 離して押し直すまでﾊﾟﾙｽもﾘﾋﾟｰﾄも出ない
		public void DecideKeyState() {
			pulse_ = 0;
			repeat_ = 0;
			decided_ = state_;
		}

		// ｷｰを1回押して離したことにする (次のﾌﾚｰﾑのﾊﾟﾙｽになる)
		public void KeyClick(int key) {
			clicked_ |= key;
		}

		public bool CheckKeyState(int key) {
			return (state_ & key) != 0;
		}

		public bool CheckKeyPulse(int key) {
			return (pulse_ & key) != 0;
		}

		public bool CheckKeyRepeat(int key) {
			return (repeat_ & key) != 0;
		}

		public int GetKeypadState() {
			return state_;
		}

		public void SetBackground(int color) {
			background_ = color;
		}

		public void SetDisplayCurrent(IApplication app) {
			display_ = app;
		}

		public void SetLinearFilterEnable(bool enable) {
			linearFilter_ = enable;
		}
	}
}
