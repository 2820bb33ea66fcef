// Stands in for the Boo runtime (Boo.Lang.Runtime.RuntimeServices), which decompiled UnityScript
// calls for its late-bound operations; no registry serves it. Only the members the scripts call,
// doing the work by reflection.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// String concatenation, as UnityScript's + does when one side is a string.
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return lhs + rhs;
		}

		// Converts value to toType: numbers and other IConvertible values to the primitive types,
		// otherwise a user-defined implicit or explicit conversion. A value that can't be converted
		// is returned as it is (the caller's cast then fails, as with Boo).
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value))
				return value;
			if (toType.IsEnum && IsNumeric(value))
				return Enum.ToObject(toType, value);
			if (value is IConvertible && !toType.IsEnum && Type.GetTypeCode(toType) != TypeCode.Object)
				return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
			MethodInfo conversion = FindConversion(value.GetType(), toType);
			if (conversion != null)
				return conversion.Invoke(null, new object[] { value });
			return value;
		}

		// null, false, 0 and "" are false; a type with an implicit conversion to bool (as
		// UnityEngine.Object, false once destroyed) answers through it; anything else is true.
		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			if (value is string)
				return ((string)value).Length != 0;
			if (IsNumeric(value))
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0.0;
			MethodInfo conversion = FindConversion(value.GetType(), typeof(bool));
			if (conversion != null)
				return (bool)conversion.Invoke(null, new object[] { value });
			return true;
		}

		// Numbers compare by value whatever their types; a type's own == is used when it has one
		// (strings, UnityEngine.Object, where a destroyed object equals null); else Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == rhs)
				return true;
			if (IsNumeric(lhs) && IsNumeric(rhs))
				return CompareNumbers(lhs, rhs) == 0;
			MethodInfo op = FindOperator("op_Equality", lhs, rhs);
			if (op != null)
				return (bool)op.Invoke(null, new object[] { lhs, rhs });
			return lhs != null && lhs.Equals(rhs);
		}

		// Applies the operator named like the CLR's (op_Addition, op_LessThan, ...) to two values:
		// numbers with the usual promotion, + on strings concatenates, else the operator method
		// that one of the two types defines.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (IsNumeric(lhs) && IsNumeric(rhs))
				return NumericOperator(operatorName, lhs, rhs);
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return string.Concat(lhs, rhs);
			MethodInfo op = FindOperator(operatorName, lhs, rhs);
			if (op == null)
				throw new MissingMethodException((lhs == null ? "null" : lhs.GetType().FullName), operatorName);
			return op.Invoke(null, new object[] { lhs, rhs });
		}

		// target[args] when member is empty, otherwise target.member[args].
		public static object GetSlice(object target, string member, object[] args)
		{
			object container = string.IsNullOrEmpty(member) ? target : GetMemberValue(target, member);
			if (container is System.Array)
			{
				System.Array array = (System.Array)container;
				int[] indices = new int[args.Length];
				for (int i = 0; i < args.Length; i++)
					indices[i] = (int)Coerce(args[i], typeof(int));
				return array.GetValue(indices);
			}
			if (container is string && args.Length == 1)
				return ((string)container)[(int)Coerce(args[0], typeof(int))];
			if (container is IList && args.Length == 1)
				return ((IList)container)[(int)Coerce(args[0], typeof(int))];
			foreach (PropertyInfo indexer in container.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				ParameterInfo[] parameters = indexer.GetIndexParameters();
				if (parameters.Length != args.Length || parameters.Length == 0)
					continue;
				object[] converted = new object[args.Length];
				for (int i = 0; i < args.Length; i++)
					converted[i] = Coerce(args[i], parameters[i].ParameterType);
				return indexer.GetValue(container, converted);
			}
			throw new MissingMemberException(container.GetType().FullName, "Item");
		}

		// target.name = value, for a public field or property, the value converted to its type.
		public static object SetProperty(object target, string name, object value)
		{
			MemberInfo member = FindMember(target.GetType(), name);
			if (member is FieldInfo)
			{
				FieldInfo field = (FieldInfo)member;
				field.SetValue(target, Coerce(value, field.FieldType));
			}
			else if (member is PropertyInfo)
			{
				PropertyInfo property = (PropertyInfo)member;
				property.SetValue(target, Coerce(value, property.PropertyType));
			}
			else
				throw new MissingMemberException(target.GetType().FullName, name);
			return value;
		}

		public static int UnboxInt32(object value)
		{
			if (IsNumeric(value))
				return ((IConvertible)value).ToInt32(CultureInfo.InvariantCulture);
			return (int)value;
		}

		public static bool UnboxBoolean(object value)
		{
			if (IsNumeric(value))
				return ((IConvertible)value).ToBoolean(CultureInfo.InvariantCulture);
			return (bool)value;
		}

		static bool IsNumeric(object value)
		{
			if (value == null || value is Enum)
				return false;
			TypeCode code = Type.GetTypeCode(value.GetType());
			return code >= TypeCode.SByte && code <= TypeCode.Decimal;
		}

		static bool IsFloating(object value)
		{
			return value is float || value is double;
		}

		static int CompareNumbers(object lhs, object rhs)
		{
			if (IsFloating(lhs) || IsFloating(rhs))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(rhs, CultureInfo.InvariantCulture));
			return Convert.ToDecimal(lhs, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(rhs, CultureInfo.InvariantCulture));
		}

		// Both operands are promoted to the wider of their types (at least int), as C# does.
		static object NumericOperator(string operatorName, object lhs, object rhs)
		{
			switch (operatorName)
			{
				case "op_LessThan": return CompareNumbers(lhs, rhs) < 0;
				case "op_GreaterThan": return CompareNumbers(lhs, rhs) > 0;
				case "op_LessThanOrEqual": return CompareNumbers(lhs, rhs) <= 0;
				case "op_GreaterThanOrEqual": return CompareNumbers(lhs, rhs) >= 0;
				case "op_Equality": return CompareNumbers(lhs, rhs) == 0;
				case "op_Inequality": return CompareNumbers(lhs, rhs) != 0;
			}
			Type resultType;
			if (lhs is decimal || rhs is decimal)
				resultType = typeof(decimal);
			else if (lhs is double || rhs is double)
				resultType = typeof(double);
			else if (lhs is float || rhs is float)
				resultType = typeof(float);
			else if (lhs is long || rhs is long || lhs is ulong || rhs is ulong || lhs is uint || rhs is uint)
				resultType = typeof(long);
			else
				resultType = typeof(int);
			if (resultType == typeof(double) || resultType == typeof(float))
			{
				double a = Convert.ToDouble(lhs, CultureInfo.InvariantCulture);
				double b = Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
				double r;
				switch (operatorName)
				{
					case "op_Addition": r = a + b; break;
					case "op_Subtraction": r = a - b; break;
					case "op_Multiply": r = a * b; break;
					case "op_Division": r = a / b; break;
					case "op_Modulus": r = a % b; break;
					default: throw new MissingMethodException(resultType.FullName, operatorName);
				}
				return resultType == typeof(float) ? (object)(float)r : r;
			}
			decimal x = Convert.ToDecimal(lhs, CultureInfo.InvariantCulture);
			decimal y = Convert.ToDecimal(rhs, CultureInfo.InvariantCulture);
			decimal result;
			switch (operatorName)
			{
				case "op_Addition": result = x + y; break;
				case "op_Subtraction": result = x - y; break;
				case "op_Multiply": result = x * y; break;
				case "op_Division":
					result = resultType == typeof(decimal) ? x / y : decimal.Truncate(x / y);
					break;
				case "op_Modulus": result = x % y; break;
				default: throw new MissingMethodException(resultType.FullName, operatorName);
			}
			return Convert.ChangeType(result, resultType, CultureInfo.InvariantCulture);
		}

		// A public static op_Implicit or op_Explicit on either type, from 'from' to 'to'.
		static MethodInfo FindConversion(Type from, Type to)
		{
			foreach (Type owner in new Type[] { from, to })
			{
				foreach (MethodInfo method in owner.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				{
					if ((method.Name == "op_Implicit" || method.Name == "op_Explicit") && to.IsAssignableFrom(method.ReturnType)
						&& method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType.IsAssignableFrom(from))
						return method;
				}
			}
			return null;
		}

		// A public static operator method with this name on either operand's type that takes both.
		static MethodInfo FindOperator(string operatorName, object lhs, object rhs)
		{
			foreach (object owner in new object[] { lhs, rhs })
			{
				if (owner == null)
					continue;
				foreach (MethodInfo method in owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
				{
					if (method.Name != operatorName)
						continue;
					ParameterInfo[] parameters = method.GetParameters();
					if (parameters.Length == 2 && Accepts(parameters[0].ParameterType, lhs) && Accepts(parameters[1].ParameterType, rhs))
						return method;
				}
			}
			return null;
		}

		static bool Accepts(Type parameterType, object value)
		{
			if (value == null)
				return !parameterType.IsValueType || Nullable.GetUnderlyingType(parameterType) != null;
			return parameterType.IsInstanceOfType(value);
		}

		static object GetMemberValue(object target, string name)
		{
			MemberInfo member = FindMember(target.GetType(), name);
			if (member is FieldInfo)
				return ((FieldInfo)member).GetValue(target);
			if (member is PropertyInfo)
				return ((PropertyInfo)member).GetValue(target);
			throw new MissingMemberException(target.GetType().FullName, name);
		}

		// The public field or property of that name, the most derived one when a subclass hides it.
		static MemberInfo FindMember(Type type, string name)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			for (Type current = type; current != null; current = current.BaseType)
			{
				FieldInfo field = current.GetField(name, flags);
				if (field != null)
					return field;
				foreach (PropertyInfo property in current.GetProperties(flags))
				{
					if (property.Name == name && property.GetIndexParameters().Length == 0)
						return property;
				}
			}
			return null;
		}
	}
}
