using System;

using kairo.unity.ui;

using main;

namespace form
{
	/// <summary>
	/// エラーの表示。上下で送り、決定で閉じる (閉じるとアプリは終わる)
	/// </summary>
	public class SpForm : MyFormBase
	{
		private const int LINE_HEIGHT = 14;
		private const int LINE_CHARS = 36;

		private string[] lines_;
		private int top_;
		private Canvas canvas_;

		public SpForm(Exception e) : base(AppData.FORMID_PRINT)
		{
			string text = e.ToString();
			string saved = AppData.GetInstance().sysSave_.strs[AppData.SYSSAVES_ERROR];
			if (saved != null && saved.Length > 0)
			{
				text += "\n----\n" + saved;
			}
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			foreach (string line in text.Split('\n'))
			{
				for (int i = 0; i < line.Length || i == 0; i += LINE_CHARS)
				{
					lines.Add(line.Substring(i, System.Math.Min(LINE_CHARS, line.Length - i)));
				}
			}
			lines_ = lines.ToArray();
		}

		public override string ToString()
		{
			return "SpForm:" + top_;
		}

		public override bool Init()
		{
			canvas_ = Canvas.GetInstance();
			top_ = 0;
			return true;
		}

		public override bool Update()
		{
			if (canvas_.CheckKeyRepeat(1 << 17)) top_ = AppData.ClampMin(top_ - 1, 0);
			if (canvas_.CheckKeyRepeat(1 << 19)) top_ = AppData.ClampMax(top_ + 1, AppData.ClampMin(lines_.Length - 1, 0));
			if (canvas_.CheckKeyPulse(Canvas.KEY_ACTION2))
			{
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 128));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			for (int i = top_, y = 4; i < lines_.Length && y < view_.GetGameHeight(); i++, y += LINE_HEIGHT)
			{
				g.DrawString(lines_[i], 4, y);
			}
		}
	}
}
