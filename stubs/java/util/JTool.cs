// Stand-in for the framework's java.util.JTool (array helpers for code ported from Java).
namespace java.util {
	public static class JTool {

		// Java の new X[d0][d1]...: T はジャグ配列の型 (例 int[][])。dims の数だけ段を作り、最後の段の要素は既定値
		public static T MakeArray<T>(int[] dims) {
			return (T)(object)Make(typeof(T), dims, 0);
		}

		// 並べた値からなる配列
		public static T[] MakeArray<T>(params T[] items) {
			return items;
		}

		private static System.Array Make(System.Type arrayType, int[] dims, int depth) {
			System.Type elementType = arrayType.GetElementType();
			System.Array array = System.Array.CreateInstance(elementType, dims[depth]);
			if (depth + 1 < dims.Length) {
				for (int i = 0; i < dims[depth]; i++) {
					array.SetValue(Make(elementType, dims, depth + 1), i);
				}
			}
			return array;
		}
	}
}
