/*
 * Computes a track's length as the straight-line distance between its end points, rounded to the
 * nearest integer with Math.Round's default round-half-to-even rule.
 */
using System;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Common;

namespace Melnotro.Pcb.DataModel.Primitives
{
	internal static class TrackGeometry
	{
		public static int TrackLength(Track p)
		{
			return (int)Math.Round(BaseGeometry.LineDistance(p.x1, p.y1, p.x2, p.y2));
		}
	}
}
