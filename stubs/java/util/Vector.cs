// Stand-in for the framework's java.util.Vector (Java's Vector).
using System.Collections.Generic;

namespace java.util {
	public class Vector {

		private List<object> list_ = new List<object>();

		public void AddElement(object obj) {
			list_.Add(obj);
		}

		public int Size() {
			return list_.Count;
		}

		public object ElementAt(int index) {
			return list_[index];
		}
	}
}
