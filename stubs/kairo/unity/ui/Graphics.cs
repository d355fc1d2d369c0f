// Stand-in for the kairo framework's Graphics: nothing is painted. It keeps the state its callers read
// (origin, colour, clip stack, font stack, render mode) and records each string drawn in a frame
// (Frame: the strings of the last frame drawn, for the Player).
using System.Collections.Generic;

namespace kairo.unity.ui {
	public class Graphics {

		// ｱﾝｶｰ
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int VCENTER = 32;
		public const int BOTTOM = 64;

		private const int DEFAULT_FONT_SIZE = 12;

		// 最後に描き終わったﾌﾚｰﾑの文字列 ("(x,y) 文字列", 描いた順)
		public static string[] Frame = new string[0];

		private class DrawnString {
			public string text;
			public float x;
			public float y;
		}

		private int originX_;
		private int originY_;
		private int color_;
		private int renderMode_;
		private int renderArg1_;
		private int renderArg2_;
		private List<float[]> clips_ = new List<float[]>();
		private List<Font> fonts_ = new List<Font>();
		private Font defaultFont_ = new Font(DEFAULT_FONT_SIZE);
		private List<DrawnString> strings_ = new List<DrawnString>();

		public static int GetColorOfRGB(int r, int g, int b) {
			return GetColorOfRGB(r, g, b, 255);
		}

		public static int GetColorOfRGB(int r, int g, int b, int a) {
			return ((a & 0xff) << 24) | ((r & 0xff) << 16) | ((g & 0xff) << 8) | (b & 0xff);
		}

		// ﾌﾚｰﾑの描き始め: 状態と文字列の記録を空にする
		internal void BeginFrame() {
			originX_ = 0;
			originY_ = 0;
			renderMode_ = 0;
			clips_.Clear();
			fonts_.Clear();
			strings_.Clear();
		}

		// ﾌﾚｰﾑの描き終わり: 記録した文字列を Frame に出す
		internal void EndFrame() {
			Frame = GetStrings();
		}

		internal string[] GetStrings() {
			string[] lines = new string[strings_.Count];
			for (int i = 0; i < strings_.Count; i++) {
				DrawnString s = strings_[i];
				lines[i] = "(" + (int)s.x + "," + (int)s.y + ") " + s.text.Replace("\n", "\\n");
			}
			return lines;
		}

		// ｵﾌｽｸﾘｰﾝに描かれた文字列を、画面の (dx,dy,dw,dh) に (sx,sy,sw,sh) を写したところへ移す
		internal void CopyStrings(Graphics from, float dx, float dy, float dw, float dh, float sx, float sy, float sw, float sh) {
			float rx = sw != 0 ? dw / sw : 1;
			float ry = sh != 0 ? dh / sh : 1;
			for (int i = 0; i < from.strings_.Count; i++) {
				DrawnString s = from.strings_[i];
				Record(s.text, dx + (s.x - sx) * rx, dy + (s.y - sy) * ry, 0, 0);
			}
		}

		private void Record(string text, float x, float y, float w, float h) {
			if (text == null || text.Length == 0) return;
			if (clips_.Count > 0) {
				float[] c = clips_[clips_.Count - 1];
				if (x + w < c[0] || x >= c[0] + c[2] || y + h < c[1] || y >= c[1] + c[3]) return;
			}
			// 縁取り・影の重ね描きは1つにまとめる
			for (int i = 0; i < strings_.Count; i++) {
				DrawnString s = strings_[i];
				if (s.text == text && System.Math.Abs(s.x - x) <= 2 && System.Math.Abs(s.y - y) <= 2) return;
			}
			DrawnString ds = new DrawnString();
			ds.text = text;
			ds.x = x;
			ds.y = y;
			strings_.Add(ds);
		}

		public int GetOriginX() {
			return originX_;
		}

		public int GetOriginY() {
			return originY_;
		}

		public void SetOrigin(int x, int y) {
			originX_ = x;
			originY_ = y;
		}

		public void SetColor(int color) {
			color_ = color;
		}

		public void SetColor(int r, int g, int b) {
			color_ = GetColorOfRGB(r, g, b);
		}

		public void SetRenderMode() {
			SetRenderMode(0, 255, 255);
		}

		public void SetRenderMode(int mode, int arg1) {
			SetRenderMode(mode, arg1, 255);
		}

		public void SetRenderMode(int mode, int arg1, int arg2) {
			renderMode_ = mode;
			renderArg1_ = arg1;
			renderArg2_ = arg2;
		}

		// ｸﾘｯﾌﾟ: ClipRect は今のｸﾘｯﾌﾟに重ねて積む, PopClip で戻す, SetClip は今のｸﾘｯﾌﾟを置き換える, ClearClip で全部外す
		public void ClipRect(float x, float y, float w, float h, bool intersect) {
			float[] c = new float[] { x + originX_, y + originY_, w, h };
			if (intersect && clips_.Count > 0) {
				float[] p = clips_[clips_.Count - 1];
				float x1 = System.Math.Max(c[0], p[0]);
				float y1 = System.Math.Max(c[1], p[1]);
				float x2 = System.Math.Min(c[0] + c[2], p[0] + p[2]);
				float y2 = System.Math.Min(c[1] + c[3], p[1] + p[3]);
				c = new float[] { x1, y1, System.Math.Max(0, x2 - x1), System.Math.Max(0, y2 - y1) };
			}
			clips_.Add(c);
		}

		public void PopClip() {
			if (clips_.Count > 0) {
				clips_.RemoveAt(clips_.Count - 1);
			}
		}

		public void SetClip(float x, float y, float w, float h) {
			float[] c = new float[] { x + originX_, y + originY_, w, h };
			if (clips_.Count > 0) {
				clips_[clips_.Count - 1] = c;
			} else {
				clips_.Add(c);
			}
		}

		public void ClearClip() {
			clips_.Clear();
		}

		public void PushFont(int size) {
			fonts_.Add(new Font(size));
		}

		public void PopFont() {
			if (fonts_.Count > 0) {
				fonts_.RemoveAt(fonts_.Count - 1);
			}
		}

		public Font GetFont() {
			return fonts_.Count > 0 ? fonts_[fonts_.Count - 1] : defaultFont_;
		}

		// font: 積んだﾌｫﾝﾄがないときに使うﾌｫﾝﾄ (null なら標準)
		public Font GetFont(Font font) {
			if (fonts_.Count == 0 && font != null) return font;
			return GetFont();
		}

		public void DrawString(string str, float x, float y) {
			DrawString(str, x, y, 0);
		}

		public void DrawString(string str, float x, float y, int anchor) {
			if (str == null) return;
			Font font = GetFont();
			float w = font.StringWidthF(str);
			float h = font.GetSize();
			float left = x + originX_;
			float top = y + originY_;
			if ((anchor & HCENTER) != 0) left -= w / 2;
			else if ((anchor & RIGHT) != 0) left -= w;
			if ((anchor & VCENTER) != 0) top -= h / 2;
			else if ((anchor & BOTTOM) != 0) top -= h;
			Record(str, left, top, w, h);
		}

		// 以下は絵を描く呼び出し: 画面はないので何も描かない
		public void DrawImage(Image image, float x, float y) {
		}

		public void DrawImage(Image image, float x, float y, int sx, int sy, int sw, int sh) {
		}

		// ｵﾌｽｸﾘｰﾝの絵なら、その描画ﾒｿｯﾄﾞを回して、そこに描かれた文字列をこのﾌﾚｰﾑに移す
		public void DrawScaledImage(Image image, float dx, float dy, float dw, float dh, float sx, float sy, float sw, float sh) {
			if (image != null && image.offscreen_ != null) {
				image.offscreen_.Render(this, dx + originX_, dy + originY_, dw, dh, sx, sy, sw, sh);
			}
		}

		public void DrawRect(float x, float y, float w, float h) {
		}

		public void FillRect(float x, float y, float w, float h) {
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width) {
		}
	}
}
