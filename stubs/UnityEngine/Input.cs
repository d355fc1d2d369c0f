// Stand-in for Unity's UnityEngine.Input.
namespace UnityEngine {
	public static class Input {
		// 画面に触れている指の数
		public static int touchCount = 0;
	}
}
