// Stand-in for the Boo and UnityScript runtime that the scripts compiled from UnityScript call:
// only those members, on boxed int and float. It is not Boo.Lang.
using System;

namespace UnityScript.Lang
{
}

namespace Boo.Lang
{
	public class DuckTypedAttribute : Attribute
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// A negative index counts from the end.
		public static int NormalizeArrayIndex(Array array, int index)
		{
			return index < 0 ? index + array.Length : index;
		}

		// int with int stays int; int with float gives float.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			bool ints = lhs is int && rhs is int;
			float a = Convert.ToSingle(lhs);
			float b = Convert.ToSingle(rhs);
			switch (operatorName)
			{
				case "op_Addition":
					return ints ? (object)((int)lhs + (int)rhs) : a + b;
				case "op_Multiply":
					return ints ? (object)((int)lhs * (int)rhs) : a * b;
				case "op_LessThan":
					return a < b;
			}
			throw new NotSupportedException(operatorName);
		}

		public static bool ToBool(object value)
		{
			return (bool)value;
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
