// Stand-in for the UnityScript and Boo runtime helpers that scripts converted from UnityScript
// call: Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.Extensions, UnityBuiltins and
// UnityRuntimeServices.
using System;
using System.Collections;
using System.Globalization;

namespace Boo.Lang
{
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, object b) { return a + Str(b); }
		public static string op_Addition(object a, string b) { return Str(a) + b; }
		public static string op_Addition(string a, string b) { return a + b; }

		/// <summary>UnityScript's +: string concatenation when either side is a string, else numeric addition.</summary>
		public static object op_Addition(object a, object b)
		{
			if (a is string || b is string) return Str(a) + Str(b);
			if (a is IConvertible && b is IConvertible)
			{
				if (a is double || b is double) return Convert.ToDouble(a) + Convert.ToDouble(b);
				if (a is float || b is float) return Convert.ToSingle(a) + Convert.ToSingle(b);
				return Convert.ToInt32(a) + Convert.ToInt32(b);
			}
			throw new InvalidOperationException("no + for " + (a == null ? "null" : a.GetType().Name) + " and " + (b == null ? "null" : b.GetType().Name));
		}

		static string Str(object o) { return o == null ? "" : Convert.ToString(o, CultureInfo.InvariantCulture); }

		/// <summary>UnityScript's ==: numbers by value, otherwise Equals.</summary>
		public static bool EqualityOperator(object a, object b)
		{
			if (a == null || b == null) return a == null && b == null;
			if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
				return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) { return a.Length; }
	}

	public static class UnityBuiltins
	{
		/// <summary>The leading integer of the text (sign and digits); 0 when there is none.</summary>
		public static int parseInt(string value)
		{
			if (value == null) return 0;
			string s = value.Trim();
			int i = 0;
			if (i < s.Length && (s[i] == '-' || s[i] == '+')) i++;
			while (i < s.Length && char.IsDigit(s[i])) i++;
			int result;
			return int.TryParse(s.Substring(0, i), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result) ? result : 0;
		}
	}

	public static class UnityRuntimeServices
	{
		public static readonly IEnumerator EmptyEnumerator = new object[0].GetEnumerator();
	}
}
