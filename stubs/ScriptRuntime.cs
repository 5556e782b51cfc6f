// Stand-in for the UnityScript and Boo runtime libraries that the converted scripts call:
// UnityScript.Lang.Array, UnityRuntimeServices, UnityBuiltins and Boo.Lang.Runtime.RuntimeServices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growable array of objects.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		/// <summary>n empty slots.</summary>
		public Array(int n) { for (int i = 0; i < n; i++) items.Add(null); }

		public Array(IEnumerable values) { foreach (object v in values) items.Add(v); }

		public static explicit operator Array(System.Array values) { return new Array((IEnumerable)values); }

		/// <summary>Setting a slot past the end grows the array to hold it.</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public int length { get { return items.Count; } }

		public void Add(object value) { items.Add(value); }

		public IEnumerator GetEnumerator() { return new Slots(this); }

		/// <summary>Walks the slots; Update writes the current one back.</summary>
		internal sealed class Slots : IEnumerator
		{
			readonly Array array;
			int index = -1;
			public Slots(Array array) { this.array = array; }
			public object Current { get { return array.items[index]; } }
			public bool MoveNext() { return ++index < array.items.Count; }
			public void Reset() { index = -1; }
			internal void Set(object value) { array.items[index] = value; }
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object value) { return ((IEnumerable)value).GetEnumerator(); }

		/// <summary>Writes a loop's changed value back into the array being walked.</summary>
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is Array.Slots slots) slots.Set(newValue);
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value.Trim(), CultureInfo.InvariantCulture); }

		public static float parseFloat(string value) { return float.Parse(value.Trim(), CultureInfo.InvariantCulture); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
	}
}
