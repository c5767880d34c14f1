/*
 * Stores polyline segments in an RBush R-tree by their bounding box and finds the segment nearest
 * a point. The search first takes the nearest entry by box distance and measures the true distance
 * to that segment. It then gathers the entries within that distance and picks the exact closest,
 * because a box can be nearer to the point than the segment inside it.
 */
using RBush;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SIAnalyzer.DataModel.Spatial;

abstract class PolylineSegmentSpatialBase : ISpatialData
{
	private readonly Envelope envelope;
	public ref readonly Envelope Envelope => ref envelope;
	public int StartPtIndex { get; }
	public Vector StartPt { get; }
	public Vector EndPt { get; }

	protected PolylineSegmentSpatialBase(int startPtIndex, Vector startPt, Vector endPt)
	{
		StartPtIndex = startPtIndex;
		this.StartPt = startPt;
		this.EndPt = endPt;
		// Min and max make the box independent of the segment's direction.
		envelope = new Envelope(Math.Min(startPt.X, endPt.X), Math.Min(startPt.Y, endPt.Y), Math.Max(startPt.X, endPt.X), Math.Max(startPt.Y, endPt.Y));
	}
}

static class SpatialSearchHelper
{
	public static T SpatialSearchForClosestSegment<T>(RBush<T> rbush, Vector pt, out double param, Func<T, bool> predicate = null) where T : PolylineSegmentSpatialBase
	{
		var firstEntries = rbush.Knn(1, pt.X, pt.Y, -1, predicate);
		if (!firstEntries.Any())
		{
			param = 0;
			return default;
		}

		var firstClosest = firstEntries.First();
		var initialDist = (GetClosestPointOnLineSegment(pt, firstClosest.StartPt, firstClosest.EndPt, out param) - pt).Length;

		// This second query, bounded by initialDist, gathers the candidates that might beat the
		// first hit; Distinct drops the repeated first hit.
		var others = rbush.Knn(0, pt.X, pt.Y, initialDist, predicate);
		var segments = firstEntries.Concat(others).Distinct().ToList();

		// With no other candidate, param already holds the first hit's projection.
		if (segments.Count <= 1)
		{
			return firstClosest;
		}

		return FindClosestSegment(segments, pt, out param);
	}

	private static T FindClosestSegment<T>(IEnumerable<T> segments, Vector pt, out double paramOfClosestPt) where T : PolylineSegmentSpatialBase
	{
		var minDistSq = double.PositiveInfinity;
		paramOfClosestPt = -1;
		var closestSeg = default(T);

		foreach (var segment in segments)
		{
			double param;
			// Squared distances order the same way as distances and avoid a square root; the
			// strict < keeps the earliest of equally close segments.
			var dist = (GetClosestPointOnLineSegment(pt, segment.StartPt, segment.EndPt, out param) - pt).LengthSquared;

			if (dist < minDistSq)
			{
				minDistSq = dist;
				closestSeg = segment;
				paramOfClosestPt = param;
			}
		}

		return closestSeg;
	}

	/// <summary>
	/// Projects pt onto the segment and clamps the result: param is 0 before the start, 1 past the
	/// end, and dot/len² otherwise. For example, segment (0,0)-(4,0) and pt (1,3) give dot 4, len²
	/// 16, param 0.25 and point (1,0). A zero-length segment gives dot 0 and returns segPt0 with
	/// param 0.
	/// </summary>
	public static Vector GetClosestPointOnLineSegment(Vector pt, Vector segPt0, Vector segPt1, out double param)
	{
		var segVector = segPt1 - segPt0;
		var dotProd = Vector.Multiply(pt - segPt0, segVector);

		if (dotProd <= 0)
		{
			param = 0;
			return segPt0;
		}

		var segVectLen2 = Vector.Multiply(segVector, segVector);
		if (segVectLen2 <= dotProd)
		{
			param = 1;
			return segPt1;
		}

		param = dotProd / segVectLen2;
		return segPt0 + param * segVector;
	}
}
