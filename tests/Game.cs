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
			if (app_ == null || app_.IsTerminated())
			{
				Directory.CreateDirectory(SaveDir);
				Environment.SetEnvironmentVariable("PROGRAM_SAVE_DIR", SaveDir);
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

		public static bool Shows(string text)
		{
			return Array.Exists(Graphics.Frame, s => s.Contains(text));
		}
	}
}
