using System;
using System.IO;
using kairo.unity.ui;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
	/// <summary>
	/// The game as the Player runs it: one main.Main for the whole test run (the game's classes are singletons),
	/// with its save folder in a fresh temporary folder.
	/// </summary>
	public static class Game
	{
		public static readonly string SaveDir = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));
		private static main.Main app_;

		public static main.AppData Ad
		{
			get { return main.AppData.GetInstance(); }
		}

		public static game.UserData Ud
		{
			get { return game.UserData.GetInstance(); }
		}

		public static long Money
		{
			get { return Ad.save_.lngs[main.AppData.SAVEL_MONEY]; }
		}

		/// <summary>Starts the game once, and again after a test ended it.</summary>
		public static main.Main Start()
		{
			if (app_ == null || app_.IsTerminated() || IsRestartNeeded)
			{
				Directory.CreateDirectory(SaveDir);
				Environment.SetEnvironmentVariable("PROGRAM_SAVE_DIR", SaveDir);
				IsRestartNeeded = false;
				// a new start of the program: no form is left from before
				form.FormManager.GetInstance().RemoveAllForms();
				app_ = new main.Main();
				app_.Start();
				Frames(60);
			}
			return app_;
		}

		/// <summary>Runs frames with the given keys (DoJa masks) held.</summary>
		public static void Frames(int n, int keys = 0)
		{
			for (int i = 0; i < n; i++)
			{
				Canvas.GetInstance().SetKeys(keys);
				app_.Update();
				app_.OnPostRender();
			}
		}

		/// <summary>Presses a key for one frame and releases it.</summary>
		public static void Press(int code)
		{
			Frames(1, 1 << code);
			Frames(1);
		}

		/// <summary>Taps the screen at (x, y), as the Player's touch does.</summary>
		public static void Touch(int x, int y)
		{
			form.FormManager fm = form.FormManager.GetInstance();
			fm.Touch(0, x, y);
			Frames(1);
			fm.Touch(1, x, y);
			Frames(1);
		}

		/// <summary>Presses each key in turn, with a few frames after each.</summary>
		public static void Keys(params int[] codes)
		{
			foreach (int code in codes)
			{
				Press(code);
				Frames(3);
			}
		}

		public const int LEFT = 16, UP = 17, RIGHT = 18, DOWN = 19, SELECT = 20, SOFT1 = 21, SOFT2 = 22;

		/// <summary>
		/// From the title: a new game in the first town, first store form, with the default choices,
		/// through the opening talk to the town waiting for the first store's lot.
		/// </summary>
		public static void NewGameToTown()
		{
			Start();
			if (!(form.FormManager.GetInstance().GetCurrentForm() is form.TitleForm))
			{
				IsRestartNeeded = true;
				Start();
			}
			kfw.panel.MainPanel.Answers.Enqueue("テスト店長");
			// はじめから, town, store form, gender, face (name), growth type
			Keys(SELECT, SELECT, SELECT, SELECT, SELECT, SELECT);
			// bonus points: decide
			Keys(DOWN, DOWN, DOWN, DOWN, DOWN, SELECT);
			Frames(30);
			// the mayor's opening talk
			for (int i = 0; i < 6 && !Shows("どこに建てますか"); i++)
			{
				Press(SELECT);
				Frames(10);
			}
			Frames(30);
		}

		public static bool IsRestartNeeded;

		/// <summary>A new game, the first store on the vacant lot (4,4), the opening talk closed.</summary>
		public static void ToStore()
		{
			NewGameToTown();
			Keys(LEFT, LEFT, DOWN, DOWN, SELECT);
			Frames(10);
			Press(SELECT);
			Frames(10);
			SelectUntilStore();
			Assert.True(form.FormManager.GetInstance().GetTopForm() is form.GameForm, form.FormManager.GetInstance().GetTopForm() + " " + Screen());
		}

		/// <summary>Selects through the talks and windows the game opens over the store until the store is on top.</summary>
		public static void SelectUntilStore(int tries = 20)
		{
			for (int i = 0; i < tries && !(form.FormManager.GetInstance().GetTopForm() is form.GameForm); i++)
			{
				Press(SELECT);
				Frames(10);
			}
		}

		/// <summary>Closes the windows on top: talks and notices with the select key, menus and lists with their back key (SOFT2).</summary>
		public static void CloseWindows()
		{
			for (int i = 0; i < 20 && form.FormManager.GetInstance().GetTopForm() is form.SubForm sub; i++)
			{
				Press(sub.type_ == 0 || sub.type_ == 4 ? SELECT : SOFT2);
				Frames(5);
			}
			Frames(2);
		}

		/// <summary>The talks that wait a while after the first store (DelayEvent), passed before a test's own steps.</summary>
		public static void PassDelayedTalks()
		{
			for (int i = 0; i < 80 && Ad.delayEvents_.Size() > 0; i++)
			{
				Frames(10);
				CloseWindows();
			}
		}

		/// <summary>Closes the talks on top (SELECT until something else is on top).</summary>
		public static void CloseTalks(int wait = 10)
		{
			for (int i = 0; i < 10 && form.FormManager.GetInstance().GetTopForm() is form.SubForm sf && sf.type_ == 0; i++)
			{
				Press(SELECT);
				Frames(wait);
			}
		}

		/// <summary>Selects through the windows (talks, a cut-in) until text shows.</summary>
		public static void PassUntil(string text)
		{
			for (int i = 0; i < 30 && !Shows(text); i++)
			{
				Press(SELECT);
				Frames(10);
			}
			Assert.True(Shows(text), text + ": " + Screen());
		}

		/// <summary>The choice under the ▶ of the top window holds name.</summary>
		public static bool Selected(string name)
		{
			string[] frame = Graphics.Frame;
			int at = Array.FindLastIndex(frame, s => s.StartsWith("(16,") && s.EndsWith(" ▶"));
			if (at < 0)
			{
				return false;
			}
			string y = frame[at].Substring(4, frame[at].IndexOf(')') - 4);
			return Array.FindIndex(frame, at, s => s.StartsWith("(32," + y + ") ") && s.Contains(name)) >= 0;
		}

		/// <summary>Moves the ▶ down (one frame a key) to the choice that holds name and selects it.</summary>
		public static void Choose(string name)
		{
			for (int i = 0; i < 30 && !Selected(name); i++)
			{
				Press(DOWN);
				Frames(1);
			}
			Assert.True(Selected(name), name + ": " + Screen());
			Press(SELECT);
			Frames(3);
		}

		/// <summary>Moves the cursor of the top window down to the item that starts with text and leaves it there.</summary>
		public static void MoveCursorTo(string text)
		{
			for (int i = 0; i < 30; i++)
			{
				// the top window is drawn last: its cursor and items are the last ones in the frame
				int cursorY = -1, itemY = -1;
				foreach (string line in Graphics.Frame)
				{
					int comma = line.IndexOf(',');
					int close = line.IndexOf(") ");
					int y = int.Parse(line.Substring(comma + 1, close - comma - 1));
					string s = line.Substring(close + 2);
					if (s == "▶") cursorY = y;
					// choices may start with a mark (★ new or chosen, 　 not chosen)
					else if (s.TrimStart('★', '　').StartsWith(text)) itemY = y;
				}
				// (a window's cursor within 2 dots of the one below it is recorded once)
				if (itemY != -1 && Math.Abs(cursorY - itemY) <= 2)
				{
					return;
				}
				Keys(DOWN);
			}
			Assert.Fail("the cursor does not reach " + text + ": " + Screen());
		}

		/// <summary>Moves the cursor of the top window down to the item that starts with text and selects it.</summary>
		public static void ChooseItem(string text)
		{
			MoveCursorTo(text);
			Keys(SELECT);
		}

		/// <summary>The type of the window on top, -1 when the top is not a window.</summary>
		public static int TopWindowType()
		{
			form.SubForm sub = form.FormManager.GetInstance().GetTopForm() as form.SubForm;
			return sub == null ? -1 : sub.type_;
		}

		/// <summary>The last frame's text, for assertion messages.</summary>
		public static string Screen()
		{
			return string.Join("|", Graphics.Frame);
		}

		public static bool Shows(string text)
		{
			return Array.Exists(Graphics.Frame, s => s.Contains(text));
		}
	}
}
