// Stand-in for the UnityScript runtime (UnityScript.Lang.Array): UnityScript's growable, untyped
// array. As in JavaScript, new Array(n) holds n nulls and writing past the end grows it.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array() { }
		public Array(int length) : base(new object[length]) { }
		public Array(IEnumerable items) { foreach (object item in items) base.Add(item); }

		public static implicit operator Array(System.Array builtin) { return new Array((IEnumerable)builtin); }

		public override object this[int index]
		{
			get { return base[index]; }
			set
			{
				while (Count <= index) base.Add(null);
				base[index] = value;
			}
		}

		public int length { get { return Count; } }

		public void push(object value) { Add(value); }

		// A built-in array of the given element type holding the same values.
		public System.Array ToBuiltin(Type type) { return ToArray(type); }
	}
}
