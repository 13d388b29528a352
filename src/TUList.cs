using System.Collections;
using System.Collections.Generic;

namespace jp.sytelio.free.tugame {
	/// <summary>
	/// Adds lower-case aliases over List so existing call sites keep working.
	/// </summary>
	public class TUList<T> : List<T> {
		public TUList() : base() {
		}

		public TUList(int size) : base(size) {
		}

		public void add(T item) {
			base.Add(item);
		}

		public void addAll(IEnumerable<T> collection) {
			base.AddRange(collection);
		}

		public void clear() {
			base.Clear();
		}

		public void remove(T item) {
			base.Remove(item);
		}

		/// <summary>
		/// Removes every item that the collection holds; true when any was removed.
		/// </summary>
		public bool removeAll(IEnumerable<T> collection) {
			List<T> lt = new List<T>(collection);
			return base.RemoveAll(lt.Contains) > 0;
		}

		public int size() {
			int i = base.Count;

			return i;
		}
	}
}
