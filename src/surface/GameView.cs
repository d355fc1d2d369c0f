using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

namespace surface
{
	/// <summary>
	/// ゲームの画面。タッチ領域をフォームマネージャに登録する
	/// </summary>
	public class GameView : ViewManager
	{
		private static GameView instance_;

		// 実機の画面の中のゲーム画面の位置と拡大率 (%)。この環境では画面いっぱいに等倍
		private int x_ = 0;
		private int y_ = 0;
		private float scaleRatio_ = 100f;

		// フレームを描いている画面の Graphics (AddDelayTouches で受けたもの)
		private static Graphics screen_;

		// オフスクリーンへの描画中に登録されたタッチ領域 (オフスクリーンの座標)。AddDelayTouches で画面に登録する
		private static FastVector delayTouches_ = new FastVector();

		private GameView()
		{
		}

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetX()
		{
			return x_;
		}

		public int GetY()
		{
			return y_;
		}

		public float GetScaleRatio()
		{
			return scaleRatio_;
		}

		/// <summary>
		/// 画面全体のタッチ領域を登録する
		/// </summary>
		public static void AddTouch(int id, TouchOption option)
		{
			GameView view = GetInstance();
			Register(new TouchComponent(id, 0, 0, view.GetGameWidth(), view.GetGameHeight(), 0, option));
		}

		/// <summary>
		/// 矩形のタッチ領域を登録する (値 0)
		/// </summary>
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h)
		{
			AddTouch(g, id, x, y, w, h, 0, null);
		}

		/// <summary>
		/// スプライトの大きさのタッチ領域を登録する
		/// </summary>
		public static void AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			int[] sprite = seb.GetSprite(frame);
			AddTouch(g, id, x, y, sprite[4], sprite[5], value, option);
		}

		/// <summary>
		/// 矩形のタッチ領域を登録する
		/// </summary>
		/// <param name="g">描いている Graphics (原点をずらしていればその分ずらす)</param>
		/// <param name="id">領域の ID (OnTouchEvent の component.id)</param>
		/// <param name="value">クリックで SetTouchValue に渡す値 (上位16ビット: 種類、下位16ビット: 値)</param>
		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			TouchComponent c = new TouchComponent(id, x + g.GetOriginX(), y + g.GetOriginY(), w, h, value, option);
			if (screen_ != null && g != screen_)
			{
				// オフスクリーンへの描画中: 画面に写すときに登録する
				delayTouches_.AddElement(c);
				return;
			}
			Register(c);
		}

		/// <summary>
		/// オフスクリーンへの描画中に登録されたタッチ領域を、オフスクリーンを写した画面に登録する。
		/// オフスクリーンの絵 (今の画面フォームの GetGameWidth x GetGameHeight) はゲーム画面いっぱいに写される
		/// </summary>
		public static void AddDelayTouches(Graphics g)
		{
			screen_ = g;
			GameView view = GetInstance();
			kairo.unity.form.FormBase screenForm = global::form.FormManager.GetInstance().GetCurrentForm();
			global::form.TownForm town = screenForm as global::form.TownForm;
			global::form.GameForm game = screenForm as global::form.GameForm;
			int srcW = town != null ? town.GetGameWidth() : game.GetGameWidth();
			int srcH = town != null ? town.GetGameHeight() : game.GetGameHeight();
			for (int i = 0; i < delayTouches_.Size(); i++)
			{
				TouchComponent c = (TouchComponent)delayTouches_.ElementAt(i);
				c.x = g.GetOriginX() + c.x * view.GetGameWidth() / srcW;
				c.y = g.GetOriginY() + c.y * view.GetGameHeight() / srcH;
				c.w = c.w * view.GetGameWidth() / srcW;
				c.h = c.h * view.GetGameHeight() / srcH;
				Register(c);
			}
			delayTouches_.RemoveAllElements();
		}

		private static void Register(TouchComponent c)
		{
			global::form.FormManager.GetInstance().AddTouchComponent(c);
		}
	}
}
