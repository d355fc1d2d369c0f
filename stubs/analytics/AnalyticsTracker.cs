// Stand-in for the analytics SDK's analytics.AnalyticsTracker. Analytics do nothing in this build.
namespace analytics {
	public static class AnalyticsTracker {

		public static void DispatchPageView() {
			// 解析SDKはない: 送る先がない
		}
	}
}
