// Stand-in for the UnityScript and Boo runtimes that Unity's script compiler linked in: the
// UnityScript Array and the two Boo runtime services the converted scripts call.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array(params object[] values) { items.AddRange(values); }

		public static implicit operator Array(object[] values) { return new Array(values); }

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Push(object value) { items.Add(value); }
		public void push(object value) { items.Add(value); }
		public override string ToString() { return string.Join(",", items); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins the two operands as text.</summary>
		public static string op_Addition(object lhs, object rhs) { return Convert.ToString(lhs) + Convert.ToString(rhs); }

		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
