// Stand-in for the UnityScript runtime (UnityScript.Lang.UnityRuntimeServices): the `for (x in y)`
// loop of UnityScript. GetEnumerator walks any enumerable (lists, dictionaries, a Transform's
// children); over a list, Update writes the loop variable back into the element just visited.
using System;
using System.Collections;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			if (obj is IList list) return new ListUpdateableEnumerator(list);
			if (obj is IEnumerable enumerable) return enumerable.GetEnumerator();
			if (obj is IEnumerator enumerator) return enumerator;
			throw new ArgumentException("Cannot iterate over " + obj.GetType().FullName + ".");
		}

		public static void Update(IEnumerator e, object newValue)
		{
			if (e is ListUpdateableEnumerator updateable) updateable.Update(newValue);
		}

		// Walks a list by index, so the list may be written to during the walk.
		sealed class ListUpdateableEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;

			public ListUpdateableEnumerator(IList list) { this.list = list; }

			public object Current { get { return list[index]; } }
			public bool MoveNext() { return ++index < list.Count; }
			public void Reset() { index = -1; }

			public void Update(object newValue)
			{
				if (list.IsReadOnly || index < 0 || index >= list.Count || ReferenceEquals(list[index], newValue)) return;
				Type element = ElementType(list.GetType());
				if (newValue != null && !element.IsInstanceOfType(newValue)) newValue = RuntimeServices.Coerce(newValue, element);
				if (newValue == null ? !element.IsValueType : element.IsInstanceOfType(newValue)) list[index] = newValue;
			}

			static Type ElementType(Type type)
			{
				if (type.IsArray) return type.GetElementType();
				foreach (Type i in type.GetInterfaces())
					if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>)) return i.GetGenericArguments()[0];
				return typeof(object);
			}
		}
	}
}
