using kairo.unity.surface;
using kairo.unity.ui;

namespace surface
{
	/// <summary>
	/// ゲーム画面 (240x280 の仮想画面) の大きさと、タッチの状態、タッチ演出
	/// </summary>
	public class ViewManager
	{
		/// <summary>マップ全体のタッチ領域の ID (ドラッグ・ピンチ・クリック)</summary>
		public const int ID_GAME = 27;

		private const int GAME_WIDTH = 240;
		private const int GAME_HEIGHT = 280;

		/// <summary>最後にタッチした画面座標</summary>
		public int lastTouchX;
		public int lastTouchY;

		// 今のタッチを押し始めた領域の ID (離しているときは -1)
		private int firstTouchId_ = -1;

		// 画面の左右にソフトキーを置く幅 (この画面では左右に置かない)
		private int sideSoftWidth_ = 0;

		public int GetGameWidth()
		{
			return GAME_WIDTH;
		}

		public int GetGameHeight()
		{
			return GAME_HEIGHT;
		}

		public int GetSideSoftWidth()
		{
			return sideSoftWidth_;
		}

		/// <summary>
		/// 今のタッチが id の領域で押し始めたものか
		/// </summary>
		public bool CheckFirstTouch(int id)
		{
			return firstTouchId_ == id;
		}

		/// <summary>
		/// フォームに届いたタッチを覚える (押した領域と最後の位置)
		/// </summary>
		public void OnTouch(TouchEvent e)
		{
			lastTouchX = e.x;
			lastTouchY = e.y;
			if (e.type == 0)
			{
				firstTouchId_ = e.component.id;
			}
			else if (e.type == 1)
			{
				firstTouchId_ = -1;
			}
		}

		/// <summary>
		/// タッチ演出を出す
		/// </summary>
		/// <param name="type">演出の種類 (ViewModel.EFFECT_TYPE_*)</param>
		/// <param name="x">位置 X</param>
		/// <param name="y">位置 Y</param>
		/// <param name="time">出す時間 (-1: 決まった長さ)</param>
		public TouchEffect AddEffect(int type, int x, int y, int time)
		{
			return AddEffect(type, x, y, time, null);
		}

		/// <summary>
		/// タッチ演出を出す
		/// </summary>
		/// <param name="component">演出のきっかけのタッチ領域 (ないときは null)</param>
		public TouchEffect AddEffect(int type, int x, int y, int time, TouchComponent component)
		{
			return new TouchEffect(type, x, y, time);
		}
	}
}
