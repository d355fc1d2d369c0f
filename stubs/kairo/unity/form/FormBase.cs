// Stand-in for the kairo framework's FormBase: the base of every form (a screen or window) on the form stack.
// FormManagerBase calls Init on the form's first frame on top, Update every frame it is on top, Draw every frame
// it is shown, Resume when it is on top again, and Finish when it leaves the stack.
using System.Collections.Generic;
using kairo.unity.surface;
using kairo.unity.ui;

namespace kairo.unity.form {
	public class FormBase {

		private int id_;

		// SetTouchValue で受けた値 (種類 = 値の上位16ﾋﾞｯﾄごと)
		private Dictionary<int, int> touchValues_ = new Dictionary<int, int>();

		public FormBase(int id) {
			id_ = id;
		}

		public int GetId() {
			return id_;
		}

		public virtual bool Init() {
			return true;
		}

		public virtual bool Finish() {
			return true;
		}

		public virtual bool Update() {
			return true;
		}

		public virtual bool Resume() {
			return true;
		}

		public virtual void Draw(Graphics g) {
			// 素のﾌｫｰﾑには描くものがない
		}

		public virtual int GetTouchValue(int type, int index) {
			int value;
			if (touchValues_.TryGetValue(type & unchecked((int)0xffff0000), out value)) {
				return value;
			}
			return -1;
		}

		public virtual void SetTouchValue(int type, int value) {
			touchValues_[type & unchecked((int)0xffff0000)] = value;
		}

		// true: ﾀｯﾁの決まった処理 (ｸﾘｯｸでｷｰや SetTouchValue) も行う, false: このﾌｫｰﾑが処理し終えた
		public virtual bool OnTouchEvent(TouchEvent e) {
			return true;
		}
	}
}
