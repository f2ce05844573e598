namespace Dataset {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Сравнивает объекты используя делегат.
	/// Сделан, чтобы не создавать для каждой сортировки свой класс IComparer
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class DelegateComparer<T> : IComparer<T> {
		public Comparison<T> _comp;
		public DelegateComparer(Comparison<T> comp) {
			_comp = comp;
		}

		/// <summary>
		/// The result is whatever the delegate returns. A null delegate throws here.
		/// </summary>
		public int Compare(T x, T y) {
			return _comp(x, y);
		}
	}
}
