// Stand-in for Unity's UnityEngine.QualitySettings.
namespace UnityEngine {
	public static class QualitySettings {
		public static int vSyncCount = 1;
	}
}
