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

		public static bool Shows(string text)
		{
			return Array.Exists(Graphics.Frame, s => s.Contains(text));
		}
	}
}
