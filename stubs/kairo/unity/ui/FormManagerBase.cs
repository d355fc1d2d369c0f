// Stand-in for the kairo framework's FormManagerBase: the form stack, run one frame at a time.
// Execute: the touches handed in since the last frame, PreUpdate, the top form's Init on its first frame on top, its Update, Updated.
// OnDraw: PreDraw (a new frame: touch areas cleared), the stack drawn from the current form up, Drawn.
// The current form is the screen form (ChangeCurrentForm); Push(parent, form) puts a window just above its parent,
// so windows pushed one after another show in the order they were pushed.
using System.Collections.Generic;
using kairo.unity.form;
using kairo.unity.surface;

namespace kairo.unity.ui {
	public class FormManagerBase {

		// ﾀｯﾁの種類
		private const int TOUCH_PRESS = 0;
		private const int TOUCH_RELEASE = 1;
		private const int TOUCH_CLICK = 5;
		private const int TOUCH_MOVE = 8;
		private const int TOUCH_PINCH = 12;
		// これ以上動いたらﾄﾞﾗｯｸﾞ (ｸﾘｯｸにならない)
		private const int DRAG_THRESHOLD = 4;
		// 値の上位16ﾋﾞｯﾄがこれなら、下位16ﾋﾞｯﾄのｺｰﾄﾞのｷｰを押す
		private const int TOUCH_TYPE_KEY = 1 << 16;

		private List<FormBase> forms_ = new List<FormBase>();
		private HashSet<FormBase> initialized_ = new HashSet<FormBase>();
		private FormBase current_;
		private int targetFps_;

		private Graphics graphics_ = new Graphics();
		private FormBase drawingForm_;
		private bool drawAll_;
		private List<TouchComponent> touches_ = new List<TouchComponent>();
		private List<FormBase> touchOwners_ = new List<FormBase>();
		private TouchComponent pressed_;
		private int pressX_;
		private int pressY_;
		private int lastX_;
		private int lastY_;
		// 渡されたﾀｯﾁ: ｷｰと同じく、次のﾌﾚｰﾑの中 (Execute) でﾌｫｰﾑに届く
		private List<System.Action> touchQueue_ = new List<System.Action>();

		protected FormManagerBase() {
		}

		public static FormManagerBase GetInstance() {
			IApplication app = IApplication.GetCurrentApp();
			return app == null ? null : app.GetFormManager();
		}

		public void SetTargetFps(int fps) {
			targetFps_ = fps;
		}

		public int GetTargetFps() {
			return targetFps_;
		}

		//--------------------------------------------------
		// ﾌｫｰﾑの積み下ろし

		public bool Push(FormBase form) {
			Add(forms_.Count, form);
			return true;
		}

		public bool Push(FormBase parent, FormBase form) {
			int index = forms_.LastIndexOf(parent);
			Add(index < 0 ? forms_.Count : index + 1, form);
			return true;
		}

		private void Add(int index, FormBase form) {
			forms_.Remove(form);
			initialized_.Remove(form);
			if (index > forms_.Count) index = forms_.Count;
			forms_.Insert(index, form);
		}

		public bool Pop() {
			if (forms_.Count == 0) return false;
			FormBase form = forms_[forms_.Count - 1];
			Remove(form);
			FormBase top = GetTopForm();
			if (top != null && initialized_.Contains(top)) {
				top.Resume();
			}
			return true;
		}

		private void Remove(FormBase form) {
			forms_.Remove(form);
			if (form == current_) current_ = null;
			if (initialized_.Remove(form)) {
				form.Finish();
			}
		}

		// 画面のﾌｫｰﾑを入れ替える (上に積んだｳｨﾝﾄﾞｳはそのまま)
		// finish: 入れ替えた前のﾌｫｰﾑの Finish を呼ぶか
		public void ChangeCurrentForm(FormBase form, bool finish) {
			FormBase old = current_;
			if (old == form && forms_.Contains(form)) return;
			int index = old == null ? 0 : forms_.IndexOf(old);
			if (index < 0) index = 0;
			if (old != null) {
				forms_.Remove(old);
				if (initialized_.Remove(old) && finish) {
					old.Finish();
				}
			}
			Add(index, form);
			current_ = form;
		}

		public void RemoveAllForms() {
			while (forms_.Count > 0) {
				Remove(forms_[forms_.Count - 1]);
			}
			current_ = null;
		}

		public int GetFormsNum() {
			return forms_.Count;
		}

		// i: 下から数えて何番目か
		public FormBase GetForm(int i) {
			return forms_[i];
		}

		public FormBase GetTopForm() {
			return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		public FormBase GetCurrentForm() {
			return current_;
		}

		//--------------------------------------------------
		// 1ﾌﾚｰﾑ

		// 一番上のﾌｫｰﾑを1ﾌﾚｰﾑ動かす。返り値はそのﾌｫｰﾑの Update の結果。ﾌｫｰﾑが1つもなければｱﾌﾟﾘは終わる
		public bool Execute() {
			if (forms_.Count == 0) {
				IApplication.GetCurrentApp().Terminate();
				return false;
			}
			List<System.Action> touches = touchQueue_;
			touchQueue_ = new List<System.Action>();
			foreach (System.Action touch in touches) {
				touch();
			}
			PreUpdate();
			FormBase top = GetTopForm();
			if (top == null) return false;
			if (!initialized_.Contains(top)) {
				initialized_.Add(top);
				if (!top.Init()) {
					// 初期化を断ったﾌｫｰﾑは閉じる
					Remove(top);
					return false;
				}
			}
			bool result = top.Update();
			Updated();
			return result;
		}

		public void OnDraw() {
			PreDraw();
			try {
				int start = drawAll_ || current_ == null ? 0 : forms_.IndexOf(current_);
				if (start < 0) start = 0;
				FormBase[] forms = forms_.ToArray();
				for (int i = start; i < forms.Length; i++) {
					if (!initialized_.Contains(forms[i])) continue;
					drawingForm_ = forms[i];
					forms[i].Draw(graphics_);
				}
			} finally {
				drawAll_ = false;
				drawingForm_ = null;
				Drawn();
			}
		}

		// 次に描くﾌﾚｰﾑは、今のﾌｫｰﾑより下のﾌｫｰﾑも含めてｽﾀｯｸ全部を描く
		public void DrawAllForms() {
			drawAll_ = true;
		}

		// 再開時: 一番上のﾌｫｰﾑを再開する
		public virtual void Resume() {
			FormBase top = GetTopForm();
			if (top != null && initialized_.Contains(top)) {
				top.Resume();
			}
		}

		protected virtual void PreUpdate() {
			// 派生ｸﾗｽのためのﾌｯｸ: 基本の処理はない
		}

		protected virtual void Updated() {
			// 派生ｸﾗｽのためのﾌｯｸ: 基本の処理はない
		}

		// 新しいﾌﾚｰﾑを描き始める: ﾀｯﾁ領域と描いた文字列の記録を空にする
		protected virtual void PreDraw() {
			touches_.Clear();
			touchOwners_.Clear();
			graphics_.BeginFrame();
		}

		// ﾌﾚｰﾑを描き終えた: 描いた文字列を Graphics.Frame に出す
		protected virtual void Drawn() {
			graphics_.EndFrame();
		}

		// 最後のﾌｫｰﾑで戻るｷｰが押されたとき、終わってよいか聞く
		protected virtual bool DoTerminationDialog() {
			return true;
		}

		// 戻るｷｰ: 最後のﾌｫｰﾑなら終わってよいか聞き、よければｱﾌﾟﾘを終える
		public void Back() {
			if (forms_.Count > 1) return;
			if (DoTerminationDialog()) {
				IApplication.GetCurrentApp().Terminate();
			}
		}

		//--------------------------------------------------
		// ﾀｯﾁ

		// 描いているﾌﾚｰﾑのﾀｯﾁ領域を登録する (画面座標)
		public void AddTouchComponent(TouchComponent c) {
			touches_.Add(c);
			touchOwners_.Add(drawingForm_);
		}

		// 画面 (x, y) の押す(0)・動かす(8)・離す(1): 次のﾌﾚｰﾑで、最後に描いたﾌﾚｰﾑの一番上のﾌｫｰﾑの領域 (先に登録した領域が優先) に届ける
		public void Touch(int type, int x, int y) {
			touchQueue_.Add(() => DeliverTouch(type, x, y));
		}

		private void DeliverTouch(int type, int x, int y) {
			FormBase top = GetTopForm();
			if (top == null) return;
			if (type == TOUCH_PRESS) {
				pressed_ = null;
				for (int i = 0; i < touches_.Count; i++) {
					FormBase owner = touchOwners_[i];
					if ((owner == top || owner == null) && touches_[i].Contains(x, y)) {
						pressed_ = touches_[i];
						break;
					}
				}
				pressX_ = lastX_ = x;
				pressY_ = lastY_ = y;
				if (pressed_ != null) {
					top.OnTouchEvent(new TouchEvent(pressed_, TOUCH_PRESS, x, y, 0, 0));
				}
			} else if (type == TOUCH_MOVE) {
				if (pressed_ == null) return;
				top.OnTouchEvent(new TouchEvent(pressed_, TOUCH_MOVE, x, y, x - lastX_, y - lastY_));
				lastX_ = x;
				lastY_ = y;
			} else if (type == TOUCH_RELEASE) {
				if (pressed_ == null) return;
				TouchComponent c = pressed_;
				pressed_ = null;
				top.OnTouchEvent(new TouchEvent(c, TOUCH_RELEASE, x, y, x - lastX_, y - lastY_));
				bool dragged = c.option != null && (c.option.dragX_ != 0 || c.option.dragY_ != 0)
					&& (System.Math.Abs(x - pressX_) >= DRAG_THRESHOLD || System.Math.Abs(y - pressY_) >= DRAG_THRESHOLD);
				if (dragged || !c.Contains(x, y) || top != GetTopForm()) return;
				if (top.OnTouchEvent(new TouchEvent(c, TOUCH_CLICK, x, y, 0, 0))) {
					Click(top, c);
				}
			}
		}

		// 画面 (x, y) を中心に2本指で広げる (amount > 0)・つまむ (amount < 0): 次のﾌﾚｰﾑで、その場所の領域に ﾋﾟﾝﾁ(12) を届ける
		public void Pinch(int x, int y, int amount) {
			touchQueue_.Add(() => DeliverPinch(x, y, amount));
		}

		private void DeliverPinch(int x, int y, int amount) {
			FormBase top = GetTopForm();
			if (top == null) return;
			for (int i = 0; i < touches_.Count; i++) {
				if ((touchOwners_[i] == top || touchOwners_[i] == null) && touches_[i].Contains(x, y)) {
					TouchEvent e = new TouchEvent(touches_[i], TOUCH_PINCH, x, y, 0, 0);
					e.pinch = amount;
					top.OnTouchEvent(e);
					return;
				}
			}
		}

		// ｸﾘｯｸの決まった処理: ｷｰの値ならそのｷｰを押す、ほかはﾌｫｰﾑに値を渡す
		private void Click(FormBase form, TouchComponent c) {
			int v = c.value;
			if ((v & unchecked((int)0xffff0000)) == TOUCH_TYPE_KEY) {
				Canvas.GetInstance().KeyClick(1 << (v & 0xffff));
			} else {
				form.SetTouchValue(v, v & 0xffff);
			}
		}
	}
}
