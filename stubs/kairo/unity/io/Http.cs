// Stand-in for the kairo framework's Http (kairo.unity.io). No network in this build: every connection fails as offline.
namespace kairo.unity.io {
	public static class Http {

		// 回線につながらない
		private const int ERROR_OFFLINE = 1;

		private static int errorCode_ = 0;

		// 最後の Connect の結果。0 は成功
		public static int GetErrorCode() {
			return errorCode_;
		}

		// 受け取ったバイト列。つながらなければ null
		public static byte[] Connect(string url, byte[] post, bool blocking) {
			errorCode_ = ERROR_OFFLINE;
			return null;
		}
	}
}
