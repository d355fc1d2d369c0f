namespace main {
	using game;
	using form;
	public partial class AppData {
		/// <summary>スクリプト命令: 遅延 (scr[1] フレーム後に次の行から続ける)</summary>
		private const int SCRIPT_DELAY = 8;
		/// <summary>スクリプト命令: 会話 (話し手は talkChara*)</summary>
		private const int SCRIPT_TALK = 4;

		/// <summary>
		/// スクリプトを line 行目から実行する。
		/// ウィンドウ (会話・待ち・各種) はその場で積む: AppData.Push は画面のフォームのすぐ上に積むので、積んだ順に出る。
		/// 遅延の行に来たら、残りの行を DelayEvent にして delayEvents_ に入れ、そこで終わる (GameForm / TownForm が時間が来たら続きを実行する)。
		/// 返り値は最初に積んだウィンドウ
		/// </summary>
		public SubForm ExecuteScript(int[][] script, bool popup, string args, int[] argi, int line, int talkCharaType = 0, int talkCharaIndex = -1) {
			if (script == null) {
				return null;
			}
			SubForm first = null;
			for (int i = line; i < script.Length; i++) {
				int[] scr = script[i];
				if (scr == null || scr.Length == 0) {
					continue;
				}
				if (scr[0] == SCRIPT_DELAY) {
					int delayId = GetDelayId(script);
					if (delayId == -1) {
						break;
					}
					int wait = scr[1];
					if (wait <= int.MinValue + 99) {
						wait = argi[wait - int.MinValue];
					}
					DelayEvent delayEvent = new DelayEvent();
					delayEvent.wait_ = wait;
					delayEvent.delayId_ = delayId;
					delayEvent.args_ = args;
					delayEvent.argi_ = argi;
					delayEvent.line_ = i + 1;
					delayEvent.talkCharaType_ = talkCharaType;
					delayEvent.talkCharaIndex_ = talkCharaIndex;
					delayEvents_.AddElement(delayEvent);
					break;
				}
				SubForm subForm = ExecuteScript(scr, popup, args, argi, script);
				if (subForm == null) {
					continue;
				}
				if (scr[0] == SCRIPT_TALK && talkCharaIndex != -1 && subForm.humanCharaIndex_ == -1) {
					// 会話の行に話し手がなければ、スクリプトの話し手
					subForm.humanCharaType_ = talkCharaType;
					subForm.humanCharaIndex_ = talkCharaIndex;
				}
				if (first == null) {
					first = subForm;
				}
			}
			return first;
		}
	}
}
