// Stand-in for the kairo framework's SoundBase: one sound, without audio; keeps its play state and loop setting.
// A played sound lasts LENGTH_FRAMES frames (SoundPlayer counts them), then starts again if it loops, else it has finished.
namespace kairo.unity {
	public class SoundBase {

		// GetState: 0 止まっている, 2 鳴っている, 3 鳴り終わった
		internal const int STATE_STOPPED = 0;
		internal const int STATE_PLAYING = 2;
		internal const int STATE_FINISHED = 3;

		// 音の長さ (ﾌﾚｰﾑ)
		internal const int LENGTH_FRAMES = 60;

		private int state_ = STATE_STOPPED;
		private int loop_;
		private int frame_;

		public int GetState() {
			return state_;
		}

		// 0: 1回だけ鳴らす、ほか: 繰り返す
		public void SetLoop(int loop) {
			loop_ = loop;
		}

		internal void Start() {
			state_ = STATE_PLAYING;
			frame_ = 0;
		}

		// 1ﾌﾚｰﾑ進める。鳴り終わったら true
		internal bool Tick() {
			if (state_ != STATE_PLAYING) return true;
			if (++frame_ < LENGTH_FRAMES) return false;
			if (loop_ != 0) {
				frame_ = 0;
				return false;
			}
			state_ = STATE_FINISHED;
			return true;
		}
	}
}
