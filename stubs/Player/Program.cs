// Stand-in for the Unity player: a console program that runs main.Main as Unity does (OnCreate once, then
// OnUpdate and OnDraw every frame), takes the player's input as commands on standard input, one a line,
// and prints what the game shows (dialogs, text panels, and on `screen` the strings of the last frame).
//
// Commands:
//   key NAME [N]          hold a key for N frames (default 1), then release it for one frame
//                         NAME: LEFT UP RIGHT DOWN SELECT SOFT1 SOFT2 0-9 * #, or BACK (the phone's back key)
//   touch X Y             press and release at virtual-screen coordinates (a frame after each, and one for a key the tap clicks)
//   drag X1 Y1 X2 Y2 [N]  press at X1,Y1, move to X2,Y2 in N steps (default 5), release (a frame after each, as touch)
//   pinch X Y AMOUNT      spread (AMOUNT > 0) or pinch (< 0) two fingers at X,Y (a frame after)
//   wait N                run N frames
//   screen                print the strings the last frame drew, one a line, with their x,y
//   status                print what the game's top bar would show (the art is blank): form, date, money, stores, people
//   answer N              queue the answer of the next dialog (OK 1, cancel 2, yes 4, no 8)
//   text LINE             queue the text of the next text panel
//   quit                  stop
using System;
using System.Collections.Generic;
using kairo.unity.ui;

namespace player {
	public static class Program {

		private static readonly Dictionary<string, int> KEY_CODES = new Dictionary<string, int> {
			{ "0", 0 }, { "1", 1 }, { "2", 2 }, { "3", 3 }, { "4", 4 },
			{ "5", 5 }, { "6", 6 }, { "7", 7 }, { "8", 8 }, { "9", 9 },
			{ "*", 10 }, { "#", 11 },
			{ "LEFT", 16 }, { "UP", 17 }, { "RIGHT", 18 }, { "DOWN", 19 },
			{ "SELECT", 20 }, { "SOFT1", 21 }, { "SOFT2", 22 },
		};

		// 1回のﾀｯﾁやﾄﾞﾗｯｸﾞの操作のあとに回すﾌﾚｰﾑ
		private const int DRAG_STEPS = 5;

		private static IApplication app_;

		public static int Main(string[] args) {
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			app_ = new main.Main();
			app_.Start();
			RunFrame(0);

			string line;
			while (!app_.IsTerminated() && (line = Console.In.ReadLine()) != null) {
				line = line.Trim();
				if (line.Length == 0) continue;
				Console.WriteLine("> " + line);
				if (!Command(line)) break;
			}

			if (app_.IsTerminated()) {
				Console.WriteLine("(終了しました)");
			}
			app_.OnApplicationQuit();
			return 0;
		}

		// 1行のｺﾏﾝﾄﾞを実行する。false なら終わる
		private static bool Command(string line) {
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			string name = words[0].ToLowerInvariant();
			try {
				switch (name) {
				case "key":
					Key(words[1].ToUpperInvariant(), words.Length > 2 ? int.Parse(words[2]) : 1);
					break;
				case "touch":
					Touch(int.Parse(words[1]), int.Parse(words[2]));
					break;
				case "drag":
					Drag(int.Parse(words[1]), int.Parse(words[2]), int.Parse(words[3]), int.Parse(words[4]),
						words.Length > 5 ? int.Parse(words[5]) : DRAG_STEPS);
					break;
				case "pinch":
					app_.GetFormManager().Pinch(int.Parse(words[1]), int.Parse(words[2]), int.Parse(words[3]));
					RunFrame(0);
					break;
				case "wait":
					for (int i = 0; i < int.Parse(words[1]) && !app_.IsTerminated(); i++) {
						RunFrame(0);
					}
					break;
				case "screen":
					foreach (string s in Graphics.Frame) {
						Console.WriteLine("  " + s);
					}
					break;
				case "status":
					Status();
					break;
				case "answer":
					lock (Dialog.Answers) {
						Dialog.Answers.Enqueue(int.Parse(words[1]));
					}
					break;
				case "text":
					lock (kfw.panel.MainPanel.Answers) {
						kfw.panel.MainPanel.Answers.Enqueue(line.Substring(line.IndexOf(words[0]) + words[0].Length).Trim());
					}
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("? 知らないｺﾏﾝﾄﾞ: " + words[0]);
					break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException) {
				Console.WriteLine("? 引数が違います: " + line);
			}
			return true;
		}

		// 絵のない画面の代わりに上のﾊﾞｰの中身 (ﾌｫｰﾑ、日付、お金、店、人) を出す
		private static void Status() {
			main.AppData ad = main.AppData.GetInstance();
			Console.WriteLine("  form: " + app_.GetFormManager().GetTopForm());
			if (ad.save_ == null) return;
			Console.WriteLine("  date: " + (ad.save_.ints[main.AppData.SAVEI_YEAR] + 1) + "年 " + (ad.save_.ints[main.AppData.SAVEI_MONTH] + 1) + "月 "
				+ (ad.save_.ints[main.AppData.SAVEI_WEEK] + 1) + "週 " + ad.save_.ints[main.AppData.SAVEI_TIME] + "/" + main.AppData.WEEK_SECOND);
			Console.WriteLine("  money: " + ad.save_.lngs[main.AppData.SAVEL_MONEY]);
			for (int i = 0; ad.maps_ != null && i < ad.maps_.Length; i++) {
				game.Map map = ad.maps_[i];
				Console.WriteLine("  store " + (i + 1) + ": shelves " + map.shelfList_.Size() + ", people " + map.humans_.Size()
					+ ", clerks " + map.clerkList_.Size());
			}
		}

		private static void Key(string keyName, int frames) {
			if (keyName == "BACK") {
				app_.GetFormManager().Back();
				if (!app_.IsTerminated()) RunFrame(0);
				return;
			}
			int code;
			if (!KEY_CODES.TryGetValue(keyName, out code)) {
				Console.WriteLine("? 知らないｷｰ: " + keyName);
				return;
			}
			for (int i = 0; i < frames && !app_.IsTerminated(); i++) {
				RunFrame(1 << code);
			}
			if (!app_.IsTerminated()) RunFrame(0);
		}

		private static void Touch(int x, int y) {
			FormManagerBase fm = app_.GetFormManager();
			fm.Touch(0, x, y);
			if (app_.IsTerminated()) return;
			RunFrame(0);
			fm.Touch(1, x, y);
			if (app_.IsTerminated()) return;
			RunFrame(0);
			// ﾀｯﾁはﾌﾚｰﾑの中で届き、ﾀｯﾁが押したｷｰ (KeyClick) は次のﾌﾚｰﾑで効く
			if (!app_.IsTerminated()) RunFrame(0);
		}

		private static void Drag(int x1, int y1, int x2, int y2, int steps) {
			FormManagerBase fm = app_.GetFormManager();
			if (steps < 1) steps = 1;
			fm.Touch(0, x1, y1);
			if (app_.IsTerminated()) return;
			RunFrame(0);
			for (int i = 1; i <= steps && !app_.IsTerminated(); i++) {
				fm.Touch(8, x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
				RunFrame(0);
			}
			if (app_.IsTerminated()) return;
			fm.Touch(1, x2, y2);
			RunFrame(0);
			if (!app_.IsTerminated()) RunFrame(0);
		}

		// Unity の1ﾌﾚｰﾑ: ｷｰを読み、更新して描く
		private static void RunFrame(int heldKeys) {
			Canvas.GetInstance().SetKeys(heldKeys);
			app_.Update();
			app_.OnPostRender();
		}
	}
}
