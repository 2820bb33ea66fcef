// Stands in for the UnityScript runtime library (UnityScript.Lang.UnityRuntimeServices), which
// decompiled UnityScript calls for late-bound method calls, member reads and foreach; no registry
// serves it. Only the members the scripts call, doing the work by reflection.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using Boo.Lang.Runtime;
using UnityEngine;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		// target.methodName(args), or a static method when target is a Type. The overload is chosen
		// by argument count and types, numbers converted to the parameter types. A method returning
		// an IEnumerator on a script is started as a coroutine, and its Coroutine returned.
		public static object Invoke(object target, string methodName, object[] args, Type scriptBaseType)
		{
			Type type = target as Type;
			object instance = null;
			BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
			if (type == null)
			{
				type = target.GetType();
				instance = target;
				flags |= BindingFlags.Instance;
			}
			MethodInfo best = null;
			object[] bestArgs = null;
			int bestScore = -1;
			foreach (MethodInfo method in type.GetMethods(flags))
			{
				if (method.Name != methodName || method.IsGenericMethodDefinition)
					continue;
				object[] converted;
				int score = Match(method.GetParameters(), args, out converted);
				if (score > bestScore)
				{
					best = method;
					bestArgs = converted;
					bestScore = score;
				}
			}
			if (best == null)
				throw new MissingMethodException(type.FullName, methodName);
			object result = best.Invoke(best.IsStatic ? null : instance, bestArgs);
			if (result is IEnumerator && target is MonoBehaviour && scriptBaseType.IsInstanceOfType(target))
				return ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
			return result;
		}

		// The value of a public field or property; `length` of a built-in array or a string.
		public static object GetProperty(object target, string name)
		{
			if (name == "length" && target is System.Array)
				return ((System.Array)target).Length;
			if (name == "length" && target is string)
				return ((string)target).Length;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			for (Type current = target.GetType(); current != null; current = current.BaseType)
			{
				FieldInfo field = current.GetField(name, flags);
				if (field != null)
					return field.GetValue(target);
				foreach (PropertyInfo property in current.GetProperties(flags))
				{
					if (property.Name == name && property.GetIndexParameters().Length == 0)
						return property.GetValue(target);
				}
			}
			throw new MissingMemberException(target.GetType().FullName, name);
		}

		public static new bool Equals(object lhs, object rhs)
		{
			return RuntimeServices.EqualityOperator(lhs, rhs);
		}

		// The enumerator a UnityScript for-in loop walks: over a list, one that Update can write
		// back through; else the object's own (a Transform enumerates its children).
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj is IList)
				return new ListUpdateableEnumerator((IList)obj);
			return ((IEnumerable)obj).GetEnumerator();
		}

		// After a loop body changed the loop variable: a changed value-type element is written back
		// into the list being walked. Reference types were changed in place already.
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is ListUpdateableEnumerator)
				((ListUpdateableEnumerator)enumerator).Update(newValue);
		}

		// Writes changed value-type values back into the members they were read from, in order,
		// stopping at the first value that is not a value type (a reference was changed in place).
		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
			{
				if (!(change.Value is ValueType))
					break;
				change.Propagate();
			}
		}

		public abstract class ValueTypeChange
		{
			public object Target;
			public object Value;

			protected ValueTypeChange(object target, object value)
			{
				Target = target;
				Value = value;
			}

			public abstract void Propagate();
		}

		// target.member = value.
		public class MemberValueTypeChange : ValueTypeChange
		{
			public string Member;

			public MemberValueTypeChange(object target, string member, object value) : base(target, value)
			{
				Member = member;
			}

			public override void Propagate()
			{
				RuntimeServices.SetProperty(Target, Member, Value);
			}
		}

		class ListUpdateableEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;

			public ListUpdateableEnumerator(IList list)
			{
				this.list = list;
			}

			public object Current
			{
				get { return list[index]; }
			}

			public bool MoveNext()
			{
				index++;
				return index < list.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public void Update(object newValue)
			{
				if (newValue is ValueType)
					list[index] = newValue;
			}
		}

		// How well the arguments fit the parameters: -1 when they don't; higher for exact types,
		// lower when a number or value has to be converted. Missing trailing optional parameters
		// take their default values.
		static int Match(ParameterInfo[] parameters, object[] args, out object[] converted)
		{
			converted = null;
			if (args.Length > parameters.Length)
				return -1;
			object[] result = new object[parameters.Length];
			int score = 0;
			for (int i = 0; i < parameters.Length; i++)
			{
				Type parameterType = parameters[i].ParameterType;
				// Span overloads (WriteLine(ReadOnlySpan<char>)…) can't be invoked by reflection: UnityScript never saw them.
				if (parameterType.IsByRefLike)
					return -1;
				if (i >= args.Length)
				{
					if (!parameters[i].IsOptional)
						return -1;
					result[i] = parameters[i].DefaultValue;
					continue;
				}
				object arg = args[i];
				if (arg == null)
				{
					if (parameterType.IsValueType && Nullable.GetUnderlyingType(parameterType) == null)
						return -1;
					score += 1;
					result[i] = null;
				}
				else if (arg.GetType() == parameterType)
				{
					score += 3;
					result[i] = arg;
				}
				else if (parameterType.IsInstanceOfType(arg))
				{
					score += 2;
					result[i] = arg;
				}
				else
				{
					object value;
					try
					{
						value = RuntimeServices.Coerce(arg, parameterType);
					}
					catch (FormatException)
					{
						return -1;
					}
					catch (InvalidCastException)
					{
						return -1;
					}
					catch (OverflowException)
					{
						return -1;
					}
					if (!parameterType.IsInstanceOfType(value))
						return -1;
					score += 1;
					result[i] = value;
				}
			}
			converted = result;
			return score;
		}
	}
}
