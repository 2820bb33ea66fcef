// Stands in for the UnityScript runtime library (UnityScript.Lang.Array), the JavaScript-style
// array of UnityScript; no registry serves it. Only the members the scripts call.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	// A growable list of objects. Count, RemoveAt, Clear and the enumerator come from CollectionBase.
	public class Array : CollectionBase
	{
		public Array()
		{
		}

		// A new array holding the elements of the collection.
		public Array(IEnumerable collection)
		{
			foreach (object item in collection)
				InnerList.Add(item);
		}

		// A built-in array assigned to an Array variable becomes a new Array holding its elements.
		public static implicit operator Array(System.Array array)
		{
			return new Array(array);
		}

		// Writing past the end grows the array, the new slots holding null.
		public object this[int index]
		{
			get { return InnerList[index]; }
			set
			{
				if (index >= InnerList.Count)
					length = index + 1;
				InnerList[index] = value;
			}
		}

		// Setting a larger length pads with null, a smaller one drops the elements past it.
		public int length
		{
			get { return InnerList.Count; }
			set
			{
				if (value < InnerList.Count)
					InnerList.RemoveRange(value, InnerList.Count - value);
				while (InnerList.Count < value)
					InnerList.Add(null);
			}
		}

		public void Add(object value)
		{
			InnerList.Add(value);
		}

		// Appends the value and returns the new length.
		public int Push(object value)
		{
			InnerList.Add(value);
			return InnerList.Count;
		}

		public int push(object value)
		{
			return Push(value);
		}

		// Removes and returns the first element (null when empty).
		public object shift()
		{
			if (InnerList.Count == 0)
				return null;
			object first = InnerList[0];
			InnerList.RemoveAt(0);
			return first;
		}

		public void Reverse()
		{
			InnerList.Reverse();
		}

		public void Sort()
		{
			InnerList.Sort();
		}

		// A built-in array of the given element type holding the elements.
		public System.Array ToBuiltin(Type type)
		{
			return InnerList.ToArray(type);
		}
	}
}
