// Stand-in for the kairo framework's IApplication: the base of the class Unity runs (main.Main).
// The Player calls Start once, then Update and OnPostRender every frame, as Unity calls its script.
using System;
using System.Collections;
using System.Threading;

namespace kairo.unity.ui {
	public abstract class IApplication {

		private static IApplication currentApp_;

		private int viewportWidth_;
		private int viewportHeight_;
		private int orientation_;
		private bool terminated_;

		public static IApplication GetCurrentApp() {
			return currentApp_;
		}

		public void Init(IApplication app) {
			currentApp_ = app;
		}

		// Unity: 最初のフレームの前に1回
		public void Start() {
			OnCreate();
		}

		// Unity: 毎フレームの更新
		public void Update() {
			if (terminated_) return;
			OnUpdate();
			SoundPlayer.GetInstance().Update();
		}

		// Unity: 毎フレームの描画
		public void OnPostRender() {
			if (terminated_) return;
			OnDraw();
		}

		// Unity: アプリの終了時
		public void OnApplicationQuit() {
			OnDestroy();
		}

		protected virtual void OnCreate() {
			terminated_ = false;
		}

		protected abstract void OnUpdate();

		protected abstract void OnDraw();

		protected abstract void OnResume();

		protected abstract void OnSuspend();

		protected abstract void OnDestroy();

		public abstract FormManagerBase GetFormManager();

		// コルーチンはその場で最後まで進める (入れ子のコルーチンも)
		public void StartCoroutine(IEnumerator routine) {
			if (routine == null) return;
			while (routine.MoveNext()) {
				IEnumerator inner = routine.Current as IEnumerator;
				if (inner != null) {
					StartCoroutine(inner);
				}
			}
		}

		public void SetViewport(int width, int height) {
			viewportWidth_ = width;
			viewportHeight_ = height;
		}

		public void SetOrientation(int orientation) {
			orientation_ = orientation;
		}

		// アプリを終える: Player は次のフレームを回さない
		public void Terminate() {
			terminated_ = true;
		}

		public bool IsTerminated() {
			return terminated_;
		}

		// UIスレッドはない: その場で実行する
		public void RunOnUiThread(Action run) {
			run();
		}

		public object RunOnUiThread(Func<object> run) {
			return run();
		}

		public void RunOnUiThread(ThreadStart run, bool wait) {
			run();
		}
	}
}
