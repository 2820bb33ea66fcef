// Stands in for the UnityScript runtime library (UnityScript.Lang.UnityBuiltins): UnityScript's
// global functions; no registry serves it. Only the members the scripts call.
using System;
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
