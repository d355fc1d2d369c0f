// Stand-in for the kairo framework's TouchOption: how a touch area behaves (kind, drag, flags, margins, collision layer).
namespace kairo.unity.surface {
	public class TouchOption {

		public const int FLAG_MERGE_NO = 8;
		public const int FLAG_MERGE_CHANGE = 32;

		internal int type_;
		internal int dragX_;
		internal int dragY_;
		internal int flag_;
		// 当たりを広げる幅: 左, 右, 上, 下
		internal int marginLeft_;
		internal int marginRight_;
		internal int marginTop_;
		internal int marginBottom_;
		internal int collision_;

		private TouchOption(int type) {
			type_ = type;
		}

		public static TouchOption Create() {
			return new TouchOption(0);
		}

		public static TouchOption Create(int type) {
			return new TouchOption(type);
		}

		// ﾄﾞﾗｯｸﾞできる向き (x, y)
		public static TouchOption Drag(int x, int y) {
			TouchOption option = new TouchOption(0);
			option.dragX_ = x;
			option.dragY_ = y;
			return option;
		}

		public TouchOption Flag(int flag) {
			flag_ |= flag;
			return this;
		}

		public TouchOption Margin(int left, int right, int top, int bottom) {
			marginLeft_ = left;
			marginRight_ = right;
			marginTop_ = top;
			marginBottom_ = bottom;
			return this;
		}

		public TouchOption Collision(int collision) {
			collision_ = collision;
			return this;
		}
	}
}
