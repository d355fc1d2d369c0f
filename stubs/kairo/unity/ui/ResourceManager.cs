// Stand-in for the kairo framework's ResourceManager: one resource pack's images, sprite sheets and sounds,
// here blank images (0x0), blank sprite sheets and silent sounds, as many as asked.
namespace kairo.unity.ui {
	public class ResourceManager {

		public Image[] img;
		public Seb[] seb;
		public SoundBase[] sound;

		public ResourceManager(int imgNum, int sebNum, int soundNum) {
			img = new Image[imgNum];
			for (int i = 0; i < imgNum; i++) {
				img[i] = new Image(0, 0);
			}
			seb = new Seb[sebNum];
			for (int i = 0; i < sebNum; i++) {
				seb[i] = new Seb(0);
			}
			sound = new SoundBase[soundNum];
			for (int i = 0; i < soundNum; i++) {
				sound[i] = new SoundBase();
			}
		}

		public void DrawSeb(Graphics g, float x, float y, int sebIndex, int frame) {
			seb[sebIndex].DrawFrame(g, x, y, img, frame);
		}
	}
}
