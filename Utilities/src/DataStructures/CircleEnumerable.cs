using System.Collections;
using System.Collections.Generic;

namespace Utilities.DataStructures
{
	/// <summary>
	/// The start item is passed on as the enumerator's stop item, so enumeration begins with the
	/// element after it.
	/// </summary>
	public class CircleEnumerable<T> : IEnumerable<T>, IEnumerable
	{
		private readonly T[] _items;

		private readonly T _startItem;

		public CircleEnumerable(T[] items, T startItem = default(T))
		{
			_items = items;
			_startItem = startItem;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return new CircleEnumerator<T>(_items, _startItem);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
