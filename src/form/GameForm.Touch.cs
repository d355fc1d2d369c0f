using kairo.unity.surface;
using game;
using main;
using surface;

namespace form
{
	/// <summary>ゲーム画面の拡大率とタッチ (タッチは TownForm と同じ: 押したところにカーソル、カーソルのマスをもう一度タップで決定)</summary>
	public partial class GameForm : MyFormBase
	{
		/// <summary>拡大率 (%)</summary>
		public int scale_;

		public void SetScale(int scale)
		{
			scale_ = AppData.Clamp(scale, GetScaleMin(), GetScaleMax());
		}

		public int GetScaleMin()
		{
			if (view_.GetGameWidth() > 240)
			{
				return 75;
			}
			return 60;
		}

		public int GetScaleMax()
		{
			return 200;
		}

		/// <summary>今の拡大率で画面に映るマップの幅</summary>
		public int GetGameWidth()
		{
			return view_.GetGameWidth() * 100 / scale_;
		}

		/// <summary>今の拡大率で画面に映るマップの高さ</summary>
		public int GetGameHeight()
		{
			return view_.GetGameHeight() * 100 / scale_;
		}

		// 押したときにカーソルのあるマスを押したか (離したときに決定キーにする)
		private bool isClickOk_;

		public override bool OnTouchEvent(TouchEvent e)
		{
			if (e.component.id != ViewManager.ID_GAME)
			{
				return base.OnTouchEvent(e);
			}
			view_.OnTouch(e);
			if (state_ != STATE_MAIN && state_ != STATE_BUILD && state_ != STATE_ITEMUSE)
			{
				return false;
			}
			if (e.type == 0 || e.type == 8)
			{
				int x = UserData.camera_address2[0];
				int y = UserData.camera_address2[1];
				UserData.camera_cursor_pos.x_ = (int)(UserData.camera_pos.x_ + (e.x - view_.GetGameWidth() / 2) * 100 / scale_);
				UserData.camera_cursor_pos.y_ = (int)(UserData.camera_pos.y_ - (e.y - view_.GetGameHeight() / 2) * 100 / scale_);
				udat_.camera_state_ = UserData.CAMERA_STATETYPE_STORE;
				udat_.SetCameraRect();
				if (e.type == 0)
				{
					isClickOk_ = x == UserData.camera_address2[0] && y == UserData.camera_address2[1];
				}
			}
			else if (e.type == 5 && isClickOk_)
			{
				canvas_.KeyClick(kairo.unity.ui.Canvas.KEY_ACTION2);
			}
			return false;
		}

		public override void SetTouchValue(int type, int value)
		{
			// 建築終了ボタン
			if ((type & unchecked((int)0xffff0000)) == (29 << 16) && state_ == STATE_BUILD)
			{
				ChangeState(STATE_MAIN);
				Update_buildable(true);
				return;
			}
			// 上のバーの次のマップ (お店か街) へ
			if ((type & unchecked((int)0xffff0000)) == (23 << 16))
			{
				if (value == TownForm.TOWN_MAPINDEX)
				{
					apdat_.frmTown_.initChangeState_ = TownForm.STATE_MAIN;
				}
				udat_.ChangeMap(false, value);
				return;
			}
			base.SetTouchValue(type, value);
		}
	}
}
