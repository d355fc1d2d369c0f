// Stand-in for Unity's UnityEngine.AndroidJavaClass (the Android plugins plugin.Config, plugin.Utility, plugin.WebBox).
// No Android here: each call is recorded and answers the plain default.
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaClass {

		// 呼ばれた順に "クラス名.メソッド名(引数,...)"
		public static readonly List<string> Calls = new List<string>();

		private string className_;

		public AndroidJavaClass(string className) {
			className_ = className;
		}

		public void CallStatic(string methodName, params object[] args) {
			Record(methodName, args);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) {
			Record(methodName, args);
			return default(ReturnType);
		}

		private void Record(string methodName, object[] args) {
			lock (Calls) {
				Calls.Add(className_ + "." + methodName + "(" + string.Join(",", args) + ")");
			}
		}
	}
}
