// Stand-in for the kairo framework's SoundBase: one sound, without audio; keeps its play state and loop count.
namespace kairo.unity {
	public class SoundBase {

		// GetState: 0 止まっている, 2 鳴っている, 3 鳴り終わった (音がないので鳴り終わることはない)
		internal const int STATE_STOPPED = 0;
		internal const int STATE_PLAYING = 2;

		private int state_ = STATE_STOPPED;
		private int loop_;

		public int GetState() {
			return state_;
		}

		internal void SetState(int state) {
			state_ = state;
		}

		public void SetLoop(int loop) {
			loop_ = loop;
		}
	}
}
