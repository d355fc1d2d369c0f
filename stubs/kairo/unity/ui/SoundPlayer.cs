// Stand-in for the kairo framework's SoundPlayer: no audio; keeps each channel's volume and mute, and the play state of played sounds.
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

		public int GetVolume(int channel) {
			return volume_[channel];
		}

		public void SetMute(int channel, bool mute) {
			mute_[channel] = mute;
		}

		private System.Collections.Generic.List<SoundBase> playing_ = new System.Collections.Generic.List<SoundBase>();

		public void Play(SoundBase sound) {
			sound.Start();
			if (!playing_.Contains(sound)) {
				playing_.Add(sound);
			}
		}

		// 毎ﾌﾚｰﾑ: 鳴っている音を進める
		internal void Update() {
			playing_.RemoveAll(s => s.Tick());
		}
	}
}
