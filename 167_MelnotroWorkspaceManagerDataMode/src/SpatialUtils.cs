/*
 * Geometry helpers used by the spatial arrays: capped distances, a point-to-segment distance, a
 * tolerance-based point-on-line test and a mapping from coordinate to channel index. Tolerance
 * lookups use UvSheetUnitSystem.
 */
using static Rt_Schematic.Consts;
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using Consts = Rt_Schematic.Consts;
using TUnitSystem = Rt_Schematic.TUnitSystem;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal static class SpatialUtils
	{
		/// <summary>
		/// ThreadStatic gives each thread its own value; a thread that never sets it sees the
		/// enum's default value.
		/// </summary>
		[ThreadStatic]
		public static TUnitSystem UvSheetUnitSystem;

		public static List<RT_Workspace.IPart> OrderPartsByPosition(RT_Workspace.IDocument sheet, List<RT_Workspace.IPart> aPartList, RT_Workspace.TSortOrder sortOrder, RT_Workspace.TSortLocation sortLocation, bool useBands)
		{
			AnnotateSorter annotateSorter = new AnnotateSorter(sheet, aPartList, sortOrder, sortLocation, useBands);
			return annotateSorter.RunOnParts();
		}

		/// <summary>
		/// Euclidean distance capped at 32000; (0,0) to (3,4) gives 5.
		/// </summary>
		public static double LineDist(double x1, double y1, double x2, double y2)
		{
			double distance = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
			if (distance > 32000.0)
			{
				distance = 32000.0;
			}
			return distance;
		}

		/// <summary>
		/// Vertical and horizontal segments are handled directly. Other segments are ordered by x,
		/// and the x of the perpendicular foot is computed; a foot outside [x1,x2] falls back to
		/// the nearer endpoint's distance. Example: segment (0,0)-(10,10) and point (0,10) give
		/// slope 1 and footX 5, so the distance is |0-10|/√2 ≈ 7.07.
		/// </summary>
		public static double PointToLineDist(double x, double y, double x1, double y1, double x2, double y2)
		{
			double result;
			if (x1 == x2)
			{
				if (y1 > y2)
				{
					DXP.RtUtils.Swap(ref y1, ref y2);
				}
				if (y >= y1 && y <= y2)
				{
					result = Math.Abs(x - x1);
				}
				else if (y < y1)
				{
					result = LineDist(x1, y1, x, y);
				}
				else
				{
					result = LineDist(x2, y2, x, y);
				}
			}
			else if (y1 == y2)
			{
				if (x1 > x2)
				{
					DXP.RtUtils.Swap(ref x1, ref x2);
				}
				if (x >= x1 && x <= x2)
				{
					result = Math.Abs(y - y1);
				}
				else if (x < x1)
				{
					result = LineDist(x1, y1, x, y);
				}
				else
				{
					result = LineDist(x2, y2, x, y);
				}
			}
			else
			{
				if (x1 > x2)
				{
					DXP.RtUtils.Swap(ref x1, ref x2);
					DXP.RtUtils.Swap(ref y1, ref y2);
				}
				double slope = (y2 - y1) / (x2 - x1);
				double denominator = slope * slope + 1.0;
				double footX = (x + slope * y + slope * slope * x1 - slope * y1) / denominator;
				if (footX < x1)
				{
					result = LineDist(x, y, x1, y1);
				}
				else if (footX > x2)
				{
					result = LineDist(x, y, x2, y2);
				}
				else
				{
					denominator = Math.Sqrt(denominator);
					double distance = Math.Abs(slope * x - y - slope * x1 + y1) / denominator;
					if (distance > 32000.0)
					{
						distance = 32000.0;
					}
					result = distance;
				}
			}
			return result;
		}

		public static bool LocationsEqual(rt_basic.TLocation l1, rt_basic.TLocation l2)
		{
			if (Math.Abs(l1.X - l2.X) <= Consts.cSchInternalTolerance[UvSheetUnitSystem] && !(Math.Abs(l1.Y - l2.Y) > Consts.cSchInternalTolerance[UvSheetUnitSystem]))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rejects the point cheaply when both ends lie beyond it by at least w on the same side of
		/// either axis, then compares the exact distance with w.
		/// </summary>
		public static bool CheckPointOnLine(double x, double y, double x1, double y1, double x2, double y2, double w)
		{
			if (x1 - w >= x && x2 - w >= x)
			{
				return false;
			}
			if (y1 - w >= y && y2 - w >= y)
			{
				return false;
			}
			if (x1 + w <= x && x2 + w <= x)
			{
				return false;
			}
			if (y1 + w <= y && y2 + w <= y)
			{
				return false;
			}
			return PointToLineDist(x, y, x1, y1, x2, y2) <= w;
		}

		public static int GetChannelIndexFromCoord(ref int aCoord)
		{
			// Integer division truncates toward zero, so coordinates from -99999 to 99999 all map
			// to channel 0; 250000 gives 2, and the result is clamped to 0..6500.
			int channelIndex = aCoord / 100000;
			if (channelIndex < 0)
			{
				channelIndex = 0;
			}
			else if (channelIndex > 6500)
			{
				channelIndex = 6500;
			}
			return channelIndex;
		}
	}
}
