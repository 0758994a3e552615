// Stand-in for the Boo runtime (Boo.Lang.Runtime): the late-bound services that compiled Boo and
// UnityScript code calls. String concatenation, equality across numeric types, coercion and
// unboxing by the language's rules.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// String concatenation: the other side is turned into its text, null into nothing.
		public static string op_Addition(string lhs, string rhs) { return string.Concat(lhs, rhs); }
		public static string op_Addition(string lhs, object rhs) { return string.Concat(lhs, Text(rhs)); }
		public static string op_Addition(object lhs, string rhs) { return string.Concat(Text(lhs), rhs); }

		static string Text(object value) { return Convert.ToString(value, CultureInfo.InvariantCulture); }

		// Equality: the same object, then numbers by value whatever their types (a JSON long equals
		// an int), then Equals (so a destroyed engine object equals null).
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (ReferenceEquals(lhs, rhs)) return true;
			if (lhs == null) return rhs.Equals(null);
			if (rhs == null) return lhs.Equals(null);
			if (IsNumber(lhs) && IsNumber(rhs)) return CompareNumbers(lhs, rhs) == 0;
			return lhs.Equals(rhs);
		}

		// Coercion: null and values already of the type pass, numbers convert to any numeric type or
		// enum, then an implicit conversion operator of either type; else the value comes back as it
		// is (so the caller's cast fails as it would in the game).
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			Type target = Nullable.GetUnderlyingType(toType) ?? toType;
			if (IsNumber(value))
			{
				if (target.IsEnum) return Enum.ToObject(target, ConvertNumber(value, Type.GetTypeCode(Enum.GetUnderlyingType(target))));
				if (IsNumberCode(Type.GetTypeCode(target))) return ConvertNumber(value, Type.GetTypeCode(target));
			}
			MethodInfo conversion = FindImplicit(value.GetType(), value.GetType(), target) ?? FindImplicit(target, value.GetType(), target);
			return conversion != null ? conversion.Invoke(null, new[] { value }) : value;
		}

		static MethodInfo FindImplicit(Type owner, Type from, Type to)
		{
			foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
			{
				if (m.Name != "op_Implicit" || !to.IsAssignableFrom(m.ReturnType)) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(from)) return m;
			}
			return null;
		}

		// Unboxing a late-bound value into a typed local: any number converts, anything else fails.
		public static int UnboxInt32(object value) { return (int)Unbox(value, TypeCode.Int32); }
		public static float UnboxSingle(object value) { return (float)Unbox(value, TypeCode.Single); }

		public static bool UnboxBoolean(object value)
		{
			if (value is bool b) return b;
			if (IsNumber(value)) return CompareNumbers(value, 0) != 0;
			throw Cannot(value, typeof(bool));
		}

		static object Unbox(object value, TypeCode to)
		{
			if (IsNumber(value)) return ConvertNumber(value, to);
			throw Cannot(value, Type.GetType("System." + to));
		}

		static Exception Cannot(object value, Type to)
		{
			if (value == null) return new NullReferenceException("null cannot be unboxed to " + to.Name + ".");
			return new InvalidCastException("Cannot unbox " + value.GetType().FullName + " to " + to.Name + ".");
		}

		static bool IsNumber(object value) { return value != null && !(value is Enum) && IsNumberCode(Type.GetTypeCode(value.GetType())); }
		static bool IsNumberCode(TypeCode code) { return code >= TypeCode.SByte && code <= TypeCode.Decimal; }

		// Promotion: any floating side compares as double, a decimal or unsigned 64-bit side as
		// decimal, otherwise as long.
		static int CompareNumbers(object lhs, object rhs)
		{
			TypeCode l = Type.GetTypeCode(lhs.GetType()), r = Type.GetTypeCode(rhs.GetType());
			if (l == TypeCode.Single || l == TypeCode.Double || r == TypeCode.Single || r == TypeCode.Double)
				return Convert.ToDouble(lhs).CompareTo(Convert.ToDouble(rhs));
			if (l == TypeCode.Decimal || l == TypeCode.UInt64 || r == TypeCode.Decimal || r == TypeCode.UInt64)
				return Convert.ToDecimal(lhs).CompareTo(Convert.ToDecimal(rhs));
			return Convert.ToInt64(lhs).CompareTo(Convert.ToInt64(rhs));
		}

		// A floating value becomes an integer as a cast does: truncated toward zero.
		static object ConvertNumber(object value, TypeCode to)
		{
			bool floating = value is float || value is double || value is decimal;
			if (floating && to >= TypeCode.SByte && to <= TypeCode.UInt64)
				value = value is decimal m ? Math.Truncate(m) : (object)Math.Truncate(Convert.ToDouble(value));
			return Convert.ChangeType(value, to, CultureInfo.InvariantCulture);
		}
	}
}
