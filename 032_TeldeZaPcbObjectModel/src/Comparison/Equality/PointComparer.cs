/*
 * Compares points axis by axis using the length unit of a shared model context, so it can act as
 * the equality rule for point collections.
 */
using System.Collections.Generic;
using TeldeZa.Helpers;
using TeldeZa.PcbObjectModel.Context;

using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel.Comparison.Equality
{
	internal class PointComparer : IEqualityComparer<TCMP_Point>
	{
		/// <summary>
		/// LengthUnit is read on every Equals call.
		/// </summary>
		private IPcbObjectModelContext context;

		public PointComparer(IPcbObjectModelContext context)
		{
			this.context = context;
		}

		public bool Equals(TCMP_Point p1, TCMP_Point p2)
		{
			// Both axes must match; Y is not checked when X differs.
			return MathHelper.MilValuesEqual(p1.X, p2.X, context.LengthUnit)
				&& MathHelper.MilValuesEqual(p1.Y, p2.Y, context.LengthUnit);
		}

		public int GetHashCode(TCMP_Point v)
		{
			return v.GetHashCode();
		}
	}
}
