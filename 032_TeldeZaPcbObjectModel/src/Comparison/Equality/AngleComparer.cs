/*
 * Two angles in radians count as equal when, after MathHelper.NormalizeAngleRad, they format to
 * the same string, so differences too small to appear in the converter's output are ignored.
 */
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;
using TeldeZa.PcbObjectModel.Converters;
using System.Collections.Generic;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
	internal class AngleComparer : IEqualityComparer<double>
	{
		public AngleComparer()
		{
		}

		public bool Equals(double x, double y)
		{
			// Both sides are formatted with a null context, and the two strings are compared
			// rather than the two numbers.
			return angleConverter.ToString(MathHelper.NormalizeAngleRad(x), (IPcbObjectModelContext)null) == angleConverter.ToString(MathHelper.NormalizeAngleRad(y), (IPcbObjectModelContext)null);
		}

		public int GetHashCode(double v)
		{
			return v.GetHashCode();
		}
		private static AngleConverter angleConverter = new AngleConverter();
	}
}
