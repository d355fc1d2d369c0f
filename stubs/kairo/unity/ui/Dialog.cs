// Stand-in for the kairo framework's Dialog (a DoJa-style modal dialog).
// Show prints the title and text and answers what the Player queued (Answers), else the dialog's first button.
using System.Collections.Generic;

namespace kairo.unity.ui {
	public class Dialog {

		// ﾀﾞｲｱﾛｸﾞの種類: 0..2 は OK だけ, 3 は はい/いいえ, 4 は はい/いいえ/ｷｬﾝｾﾙ
		// ﾎﾞﾀﾝの値 (DoJa と同じ): OK 1, ｷｬﾝｾﾙ 2, はい 4, いいえ 8

		// Player が入れておく答え (1回の Show で1つ)
		public static readonly Queue<int> Answers = new Queue<int>();

		private int type_;
		private string title_;
		private string text_;

		public Dialog(int type, string title) {
			type_ = type;
			title_ = title;
			text_ = "";
		}

		public void SetText(string text) {
			text_ = text;
		}

		public int Show() {
			int[] buttons = GetButtons();
			System.Console.WriteLine("[" + title_ + "] " + text_.Replace("<br>", "\n"));
			if (buttons.Length > 1) {
				System.Console.WriteLine(buttons.Length == 3 ? "(はい=4 いいえ=8 ｷｬﾝｾﾙ=2)" : "(はい=4 いいえ=8)");
			}
			int answer = buttons[0];
			lock (Answers) {
				if (Answers.Count > 0) {
					answer = Answers.Dequeue();
				}
			}
			System.Console.WriteLine("> " + answer);
			return answer;
		}

		private int[] GetButtons() {
			if (type_ == 3) return new int[] { 4, 8 };
			if (type_ == 4) return new int[] { 4, 8, 2 };
			return new int[] { 1 };
		}
	}
}
