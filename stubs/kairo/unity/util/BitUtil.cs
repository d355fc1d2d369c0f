// Stand-in for the kairo framework's BitUtil (kairo.unity.util): bit flags held in an int.
namespace kairo.unity.util {
	public static class BitUtil {

		// flag のビットのどれかが立っているか
		public static bool Check(int value, int flag) {
			return (value & flag) != 0;
		}

		public static int On(int value, int flag) {
			return value | flag;
		}

		public static int Off(int value, int flag) {
			return value & ~flag;
		}

		// (上位16ビット, 下位16ビット) に分ける: 例 (種類 << 16) | 番地
		public static int[] Split(int value) {
			return new int[] { (value >> 16) & 0xFFFF, value & 0xFFFF };
		}
	}
}
