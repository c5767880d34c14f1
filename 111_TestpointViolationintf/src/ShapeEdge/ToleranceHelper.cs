/*
 * Relative equality test: values within 1% of their combined magnitudes match.
 */
using System;

namespace ShapeEdge
{
	internal static class ToleranceHelper
	{
		public static bool InTol(double  a, double b)
		{
			return Math.Abs(a - b) <= 0.01 * (Math.Abs(a) + Math.Abs(b));
		}
	}


}
