using System;
using System.Collections;
using System.Collections.Generic;

namespace Utilities.DataStructures
{
	/// <summary>
	/// Starts after stopItem, wraps past the end and stops just before stopItem, so stopItem itself
	/// is never yielded. With [A,B,C,D] and stop C, it yields D, A, B.
	/// </summary>
	public class CircleEnumerator<T> : IEnumerator<T>, IDisposable, IEnumerator
	{
		private readonly T[] _items;

		private readonly int? _endPosition;

		private int _position = -1;

		public T Current
		{
			get
			{
				if (_position == -1 || _position >= _items.Length)
				{
					throw new ArgumentException();
				}
				return _items[_position];
			}
		}

		object IEnumerator.Current => Current;

		public CircleEnumerator(T[] items, T stopItem = default(T))
		{
			_items = items ?? throw new ArgumentNullException();
			// If stopItem is absent, the position is -1 and the end is null, so the array is
			// walked once from the start with no wrap.
			_position = Array.IndexOf(_items, stopItem);
			_endPosition = (_position != -1) ? new int?(_position - 1) : ((int?)null);
		}

		public bool MoveNext()
		{
			// Only a wrapping walk resets after the last item; -1 then equals the end when
			// stopItem is first.
			if (_position == _items.Length - 1 && _endPosition.HasValue)
			{
				Reset();
			}
			if (_endPosition.HasValue && _position == _endPosition.Value)
			{
				return false;
			}
			if (_position < _items.Length - 1)
			{
				_position++;
				return true;
			}
			return false;
		}

		public void Reset()
		{
			_position = -1;
		}

		public void Dispose()
		{
		}
	}
}
