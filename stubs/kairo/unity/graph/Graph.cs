// Stand-in for the kairo framework's value curves (kairo.unity.graph.Graph).
namespace kairo.unity.graph {
	public static class Graph {

		// from から to へ、duration コマかけて変わる値の time コマ目。type 0 は直線
		public static int Easing(int from, int to, int duration, int time, int type) {
			if (time <= 0 || duration <= 0) {
				return time <= 0 ? from : to;
			}
			if (time >= duration) {
				return to;
			}
			return from + (to - from) * time / duration;
		}
	}
}
