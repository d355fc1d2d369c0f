// Stand-in for Unity's UnityEngine.Application.
namespace UnityEngine {
	public static class Application {
		public static int targetFrameRate = -1;
	}
}
