/*
 * Enumerates only the first count entries of a backing array, so an array larger than its used
 * length can be walked without copying; the cursor starts before the first item.
 */
namespace Dataset{
	using System;
	using System.Collections.Generic;

	public class ListEnumerator<T> : System.Collections.Generic.IEnumerator<T> where T:BObject {
		private T[] _data;
		private int _count;
		private int _current = -1;

		public ListEnumerator() { }

		public ListEnumerator(T[] data, int count) {
			_data = data;
			_count = count;
		}

		#region IEnumerator<T> Members

		public T Current {
			get { return _data[_current]; }
		}

		#endregion

		#region IDisposable Members

		public void Dispose() { }

		#endregion

		#region IEnumerator Members

		object System.Collections.IEnumerator.Current {
			get { return _data[_current]; }
		}

		/// <summary>
		/// Current is valid only after this returns true; once the cursor reaches count it stays
		/// false until Reset.
		/// </summary>
		public bool MoveNext() {
			_current++; 
			return _current < _count;
		}

		public void Reset() {
			_current = -1;
		}

		#endregion
	}
}
