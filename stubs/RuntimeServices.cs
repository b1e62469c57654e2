// Stand-in for Boo's runtime helper Boo.Lang.Runtime.RuntimeServices (the package is not served):
// only the members the scripts call, written from their callers.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Numbers (and flags, as 0 or 1) compare by value whatever their type; anything else by Equals.
		public static bool EqualityOperator(object lLeft, object lRight)
		{
			if (lLeft == null || lRight == null)
				return lLeft == lRight;
			if (lLeft is IConvertible && lRight is IConvertible && !(lLeft is string) && !(lRight is string))
				return Convert.ToDouble(lLeft) == Convert.ToDouble(lRight);
			return lLeft.Equals(lRight);
		}
	}
}
