// Stand-in for the kairo framework's Offscreen: an off-screen picture drawn by the form's render methods.
// Nothing is painted; when the picture is drawn to the screen (Graphics.DrawScaledImage), the render methods run
// on a Graphics of their own, and the strings they drew are moved into the screen's frame.
using kairo.unity.ui;

namespace kairo.unity.graphics {
	public class Offscreen {

		public delegate bool RenderMethod(Graphics g, Offscreen offscreen);

		public delegate void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filterMode);

		private RenderMethod dynamicRender_;
		private RenderMethod staticRender_;
		private GetLayoutMethod getLayout_;
		private int flags_;
		private Image image_;
		private Graphics graphics_;
		private bool empty_;
		private Image.Format format_;
		private Image.Filter filter_;

		public static Offscreen CreateOffscreen(RenderMethod dynamicRender, RenderMethod staticRender, GetLayoutMethod getLayout, int flags) {
			return new Offscreen(dynamicRender, staticRender, getLayout, flags);
		}

		private Offscreen(RenderMethod dynamicRender, RenderMethod staticRender, GetLayoutMethod getLayout, int flags) {
			dynamicRender_ = dynamicRender;
			staticRender_ = staticRender;
			getLayout_ = getLayout;
			flags_ = flags;
			image_ = new Image(0, 0);
			image_.offscreen_ = this;
			graphics_ = new Graphics();
			empty_ = true;
		}

		// まだ何も描かれていない (描画ﾒｿｯﾄﾞが一度も true を返していない)
		public bool IsEmpty {
			get { return empty_; }
		}

		public Image Image {
			get { return image_; }
		}

		public void Dispose() {
			image_.offscreen_ = null;
			dynamicRender_ = null;
			staticRender_ = null;
			getLayout_ = null;
			empty_ = true;
		}

		// 描画ﾒｿｯﾄﾞを回す: どちらかが描いたら中身を入れ替え、どちらも描かなければ前の中身のまま
		internal void Render(Graphics screen, float dx, float dy, float dw, float dh, float sx, float sy, float sw, float sh) {
			if (getLayout_ != null) {
				int width;
				int height;
				getLayout_(out width, out height, out format_, out filter_);
				image_.SetSize(width, height);
			}
			Graphics g = new Graphics();
			bool drawn = false;
			if (staticRender_ != null && staticRender_(g, this)) drawn = true;
			if (dynamicRender_ != null && dynamicRender_(g, this)) drawn = true;
			if (drawn) {
				graphics_ = g;
				empty_ = false;
			}
			screen.CopyStrings(graphics_, dx, dy, dw, dh, sx, sy, sw, sh);
		}
	}
}
