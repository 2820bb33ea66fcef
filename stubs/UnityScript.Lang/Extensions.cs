// Stands in for the UnityScript runtime library (UnityScript.Lang.Extensions): the `length`
// that UnityScript gives built-in arrays; no registry serves it.
using System;

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(this System.Array array)
		{
			return array.Length;
		}
	}
}
