using java.io;
using kairo.unity.util;

namespace game {
	/// <summary>
	/// 遅延スクリプト (wait_ フレーム後に delayId_ のスクリプトを line_ 行目から実行する)
	/// </summary>
	public class DelayEvent {
		public int wait_;
		public int delayId_;
		public string args_;
		public int[] argi_;
		public int line_;
		public int talkCharaType_;
		public int talkCharaIndex_;

		public void Serialize(OutputStream os) {
			StreamUtil.WriteInt(os, wait_);
			StreamUtil.WriteInt(os, delayId_);
			StreamUtil.WriteBoolean(os, args_ != null);
			if (args_ != null) {
				StreamUtil.WriteString(os, args_);
			}
			StreamUtil.WriteShort(os, (short)(argi_ == null ? -1 : argi_.Length));
			if (argi_ != null) {
				for (int i = 0; i < argi_.Length; i++) {
					StreamUtil.WriteInt(os, argi_[i]);
				}
			}
			StreamUtil.WriteInt(os, line_);
			StreamUtil.WriteInt(os, talkCharaType_);
			StreamUtil.WriteInt(os, talkCharaIndex_);
		}

		public void Deserialize(InputStream stream) {
			wait_ = StreamUtil.ReadInt(stream);
			delayId_ = StreamUtil.ReadInt(stream);
			args_ = null;
			if (StreamUtil.ReadBoolean(stream)) {
				args_ = StreamUtil.ReadString(stream);
			}
			int argiNum = StreamUtil.ReadShort(stream);
			argi_ = null;
			if (argiNum != -1) {
				argi_ = new int[argiNum];
				for (int i = 0; i < argi_.Length; i++) {
					argi_[i] = StreamUtil.ReadInt(stream);
				}
			}
			line_ = StreamUtil.ReadInt(stream);
			talkCharaType_ = StreamUtil.ReadInt(stream);
			talkCharaIndex_ = StreamUtil.ReadInt(stream);
		}
	}
}
