// Stand-in for the kairo framework's draw-order kinds (kairo.common.render.RenderPriority).
namespace kairo.common.render {
	public enum RenderPriority {
		// AppData.InsertGameObject の種類 17 (画像・セブ・コマで描く地面のスプライト) と同じ
		Fieldsprite2 = 17,
	}
}
