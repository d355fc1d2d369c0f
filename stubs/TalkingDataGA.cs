// Stand-in for the TalkingData analytics SDK (TalkingDataGA). Analytics do nothing in this build.
public static class TalkingDataGA {

	public static void DoSDKCallQuit() {
		// 解析SDKはない: 知らせる相手がいない
	}
}
