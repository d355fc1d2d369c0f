// Stand-in for the kairo framework's FastVector (kairo.unity.util): a list of objects with Java Vector-style calls.
using System.Collections.Generic;

namespace kairo.unity.util {
	public class FastVector {

		private List<object> list_ = new List<object>();

		public int Size() {
			return list_.Count;
		}

		public bool IsEmpty() {
			return list_.Count == 0;
		}

		public object ElementAt(int index) {
			return list_[index];
		}

		public object FirstElement() {
			return list_[0];
		}

		public object LastElement() {
			return list_[list_.Count - 1];
		}

		public void AddElement(object obj) {
			list_.Add(obj);
		}

		public void InsertElementAt(object obj, int index) {
			list_.Insert(index, obj);
		}

		public void SetElementAt(object obj, int index) {
			list_[index] = obj;
		}

		public void RemoveElementAt(int index) {
			list_.RemoveAt(index);
		}

		public void RemoveAllElements() {
			list_.Clear();
		}

		// 同じ物 (参照の一致) の位置。なければ -1
		public int IndexOfFast(object obj) {
			for (int i = 0; i < list_.Count; i++) {
				if (list_[i] == obj) {
					return i;
				}
			}
			return -1;
		}

		// 同じ物 (参照の一致) を1つ取り除く。あれば true
		public bool RemoveElementFast(object obj) {
			int index = IndexOfFast(obj);
			if (index < 0) {
				return false;
			}
			list_.RemoveAt(index);
			return true;
		}
	}
}
