// Stand-in for the kairo framework's SoundPlayer: no audio; keeps each channel's volume and mute, and marks played sounds.
namespace kairo.unity.ui {
	public class SoundPlayer {

		// ﾁｬﾝﾈﾙ 0: BGM, 1: SE
		private const int CHANNEL_NUM = 2;

		private static SoundPlayer instance_;

		private int[] volume_ = new int[CHANNEL_NUM];
		private bool[] mute_ = new bool[CHANNEL_NUM];

		private SoundPlayer() {
		}

		public static SoundPlayer GetInstance() {
			if (instance_ == null) {
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		public void SetVolume(int channel, int volume) {
			volume_[channel] = volume;
		}

		public void SetMute(int channel, bool mute) {
			mute_[channel] = mute;
		}

		public void Play(SoundBase sound) {
			sound.SetState(SoundBase.STATE_PLAYING);
		}
	}
}
