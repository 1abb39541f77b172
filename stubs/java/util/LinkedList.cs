// Stand-in for the J# class library's java.util.LinkedList, which no package registry serves.
// Only the members that the program calls; the work is handed to .NET's LinkedList<object>.
using System.Collections.Generic;

namespace java.util
{
	public class LinkedList
	{
		private readonly LinkedList<object> items = new LinkedList<object>();

		public bool add(object item)
		{
			items.AddLast(item);
			return true;
		}

		public Iterator iterator()
		{
			return new ListIterator(items.GetEnumerator());
		}

		private class ListIterator : Iterator
		{
			private LinkedList<object>.Enumerator position;
			private bool more;

			public ListIterator(LinkedList<object>.Enumerator position)
			{
				this.position = position;
				more = this.position.MoveNext();
			}

			public bool hasNext()
			{
				return more;
			}

			public object next()
			{
				if(!more)
					throw new System.InvalidOperationException("no more elements");
				object current = position.Current;
				more = position.MoveNext();
				return current;
			}
		}
	}
}
